using Elrarel.Web.Share.Core.HttpClientFactory;
using System.Net.Http;

namespace Elrarel.ValsaVanAPIProxy.HttpClientManagers
{
    public static class FennodexEsb165ClientManager
    {
        #region Fileds                    -------------------------------------

        private static string baseUrl = "https://srv165-apigateway.example/ApiContainer.B2B.RCL1/api";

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
