/*
 * Reads the DomainName app setting from configuration on each access; it is null if the key is
 * absent.
 */
using System.Configuration;

namespace Elrarel.Web.Controllers
{
    public static class TApplicationSettings
    {
        public static string DomainName => ConfigurationManager.AppSettings["DomainName"];
    }
}
