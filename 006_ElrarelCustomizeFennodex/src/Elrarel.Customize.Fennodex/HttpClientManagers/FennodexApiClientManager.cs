/*
 * Supplies the named HTTP client for the Fennodex API and the base URL to pair with it, plus a
 * helper that pulls a message out of a JSON error body. RetClient must be called before
 * RetBaseUrl, because only RetClient sets the shared base URL, choosing the proxy or the direct
 * server from app settings.
 */
namespace Elrarel.Customize.Fennodex.HttpClientManagers
{
    using System.Configuration;
    using System.Net.Http;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using Elrarel.Web.Share;
    using Elrarel.Web.Share.Core.HttpClientFactory;

    public static class FennodexApiClientManager
    {
        /// <summary>
        /// Empty until RetClient first runs, and shared by all callers, so the setting read by the
        /// most recent RetClient call wins.
        /// </summary>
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

        /// <summary>The first value of the API's JSON error body, or null when the body is empty or not a JSON object.</summary>
        public static string FirstErrorValue(string body)
        {
            try
            {
                JObject r = JObject.Parse(body);
                // r.First is the first property and its First is that property's value, so
                // {"error":"bad"} yields "bad"; an empty object {} yields null.
                return r.HasValues ? r.First.First.ToString() : null;
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
