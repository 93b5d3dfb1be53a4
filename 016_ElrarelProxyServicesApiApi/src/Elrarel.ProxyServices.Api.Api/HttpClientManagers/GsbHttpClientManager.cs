/*
 * Supplies the named "Gsb" HttpClient from the shared factory, and a base URL read once from
 * ApiRef when the class is first used.
 */
using Elrarel.Web.Share;
using Elrarel.Web.Share.Core.HttpClientFactory;

namespace Elrarel.ProxyServices.HttpClientManagers
{
    public static class GsbHttpClientManager
    {
        static string baseUrl = SystemSettings.DbSettingItems.ApiRef;
        public static System.Net.Http.HttpClient RetClient()
        {
            var client = HttpClientFactoryManager.GetHttpClient("Gsb");
            return client;
        }
        public static string RetBaseUrl()
        {
            return baseUrl;
        }
    }
}
