using System.Configuration;
using System.Net.Http;
using Elrarel.Web.Share.Core.HttpClientFactory;

namespace Elrarel.Customize.Zenritor
{
    /// <summary>
    /// Addresses of the Zenritor platform (wallet, IPG and SSO) and the client its third-party API is called with.
    /// </summary>
    public static class ZenritorSettings
    {
        /// <summary>Base address of the platform's server-to-server API (appSetting Zenritor_BaseIP).</summary>
        public static string BaseIP => ConfigurationManager.AppSettings["Zenritor_BaseIP"];

        /// <summary>Base address of the platform's pages the user's browser is sent to (appSetting Zenritor_BaseURL).</summary>
        public static string BaseURL => ConfigurationManager.AppSettings["Zenritor_BaseURL"];

        /// <summary>This program's client id at the platform (appSetting Zenritor_Client_Id).</summary>
        public static string Client_Id => ConfigurationManager.AppSettings["Zenritor_Client_Id"];

        /// <summary>
        /// Stays null until InitClient has run, so code that uses Client must call InitClient
        /// first.
        /// </summary>
        public static HttpClient Client { get; private set; }

        /// <summary>
        /// Takes the named HttpClient "Zenritor"; its credentials come from the HttpClient.Zenritor.* settings.
        /// </summary>
        public static void InitClient()
        {
            // Only the first call takes a client from the factory; later calls keep the same
            // instance.
            if (Client == null)
                Client = HttpClientFactoryManager.GetHttpClient("Zenritor");
        }
    }
}
