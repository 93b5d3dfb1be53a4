/*
 * Exposes the gateway page URL, callback URL, terminal id and credentials from app settings. Each
 * property rereads its setting on every access and yields null when the key is missing.
 */
using System.Configuration;

namespace Elrarel.Payment.WebProviders.BehPardakht
{
    public sealed class ConfigHelper
    {
        public static string PgwSite => ConfigurationManager.AppSettings["BehPardakht_PgwSite"];
        public static string CallBackUrl => ConfigurationManager.AppSettings["BehPardakht_CallBackUrl"];
        public static string TerminalId => System.Web.Configuration.WebConfigurationManager.AppSettings["BehPardakht_TerminalId"];
        public static string UserName => System.Web.Configuration.WebConfigurationManager.AppSettings["BehPardakht_UserName"];
        public static string UserPassword => System.Web.Configuration.WebConfigurationManager.AppSettings["BehPardakht_UserPassword"];
    }
}
