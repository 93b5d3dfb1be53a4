/*
 * Static holder pairing the named cartable HttpClient with its endpoint base URL, which is read
 * from app settings.
 */
using Elrarel.Web.Share.Core.HttpClientFactory;
using System.Configuration;
using System.Net.Http;

namespace Elrarel.Utcms.HttpClientManagers
{
    public static class CartableApiClientManager
    {
        /// <summary>
        /// Read once when the class is first used; null if the key is absent.
        /// </summary>
        private static string baseUrl = ConfigurationManager.AppSettings["UTCMS_CartableServices_EndPointServer"];

        public static HttpClient RetClient()
        {
            // The base URL is kept separate and must be taken from RetBaseUrl.
            return HttpClientFactoryManager.GetHttpClient("UTCMS_CartableServices");
        }

        public static string RetBaseUrl()
        {
            return baseUrl;
        }
    }
}
