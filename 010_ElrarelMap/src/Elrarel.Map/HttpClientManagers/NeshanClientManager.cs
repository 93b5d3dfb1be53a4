using Elrarel.Web.Share.Core.HttpClientFactory;
using System.Net.Http;

namespace Elrarel.Map.HttpClientManagers
{
    public class NeshanClientManager
    {
        static string baseUrl = "https://api.neshan.org";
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
