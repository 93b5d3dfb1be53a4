/*
 * Supplies the named "Neshan" client from the shared factory, and the base address read from app
 * settings once when the class is first used.
 */
using Elrarel.Web.Share.Core.HttpClientFactory;
using System.Net.Http;

namespace Elrarel.Map.HttpClientManagers
{
    public class NeshanClientManager
    {
        static string baseUrl = System.Configuration.ConfigurationManager.AppSettings["HttpClient.Neshan.BaseAddress"];
        public static HttpClient RetClient()
        {
            var httpClient = HttpClientFactoryManager.GetHttpClient("Neshan");
            return httpClient;
        }

        public static string RetBaseUrl()
        {
            return baseUrl;
        }
    }
}
