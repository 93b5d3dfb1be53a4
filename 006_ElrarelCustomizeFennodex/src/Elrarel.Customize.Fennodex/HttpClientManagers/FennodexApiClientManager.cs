namespace Elrarel.Customize.Fennodex.HttpClientManagers
{
    using System.Configuration;
    using System.Net.Http;

    using Elrarel.Web.Share;
    using Elrarel.Web.Share.Core.HttpClientFactory;

    public static class FennodexApiClientManager
    {
        private static string baseUrl = "";

        public static HttpClient RetClient()
        {
            var ret = HttpClientFactoryManager.GetHttpClient("FennodexApiProxy");
            if (SystemSettings.ValsaVanMainMethodsEnableProxy)
            {
                baseUrl = ConfigurationManager.AppSettings["ValsaVanProxyServer"];
            }
            else
            {
                baseUrl = ConfigurationManager.AppSettings["ValsaVanServer"];
            }
            return ret;

        }
        public static string RetBaseUrl()
        {
            return baseUrl;
        }
    }
}
