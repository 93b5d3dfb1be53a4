/*
 * Hands out the shared HttpClient registered under "Magfa" and the Magfa base URL, which is read
 * from app settings once, when the type initializes.
 */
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
        private static string baseUrl = System.Configuration.ConfigurationManager.AppSettings["Magfa_BaseUrl"];
        public static string RetBaseUrl()
        {
            return baseUrl;
        }
    }
}
