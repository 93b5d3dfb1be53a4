/*
 * Hands out the shared HttpClient registered under "Rahyab" and the Rahyab base URL, which is read
 * from app settings once, when the type initializes.
 */
using Elrarel.Web.Share.Core.HttpClientFactory;
using System.Net.Http;

namespace Elrarel.SMS.Providers.HttpClientManagers
{
    public static class RahyabClientManager
    {
        public static HttpClient RetClient()
        {
            return HttpClientFactoryManager.GetHttpClient("Rahyab");
        }

        private static string baseUrl = System.Configuration.ConfigurationManager.AppSettings["Rahyab_BaseUrl"];
        public static string RetBaseUrl()
        {
            return baseUrl;
        }
    }
}
