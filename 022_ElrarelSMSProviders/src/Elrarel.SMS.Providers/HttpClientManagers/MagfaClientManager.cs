using Elrarel.Web.Share.Core.HttpClientFactory;
using System.Net.Http;

namespace Elrarel.SMS.Providers.HttpClientManagers
{
    public static class MagfaClientManager
    {
        public static HttpClient RetClient()
        {
            return HttpClientFactoryManager.GetHttpClient("Magfa");
        }
        private static string baseUrl = "https://sms.magfa.com/api/http/sms/v2";
        public static string RetBaseUrl()
        {
            return baseUrl;
        }
    }
}
