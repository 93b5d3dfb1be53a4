/*
 * Hands out the HttpClient registered under the name "FennodexEsb165" and that service's base URL
 * from app settings. ShahkarService combines the two into a request URL, and SmsService takes only
 * the client.
 */
using Elrarel.Web.Share.Core.HttpClientFactory;
using System.Net.Http;

namespace Elrarel.ValsaVanAPIProxy.HttpClientManagers
{
    public static class FennodexEsb165ClientManager
    {
        #region Fileds                    -------------------------------------

        /// <summary>
        /// The setting is read once, when the class is first used. If it is missing, the value is
        /// null and concatenation yields only the appended route.
        /// </summary>
        private static string baseUrl = System.Configuration.ConfigurationManager.AppSettings["FennodexEsb165ApiUrl"];

        #endregion Fileds                 -------------------------------------

        #region Public Static Methods     -------------------------------------

        #region GetClient

        public static HttpClient RetClient()
        {
            return HttpClientFactoryManager.GetHttpClient("FennodexEsb165");
        }

        public static string RetBaseUrl()
        {
            return baseUrl;
        }

        #endregion GetClient

        #endregion Public Static Methods  -------------------------------------
    }
}
