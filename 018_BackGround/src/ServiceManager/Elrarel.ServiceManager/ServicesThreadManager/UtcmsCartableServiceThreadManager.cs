/*
 * Holds only a property that builds a new ElrarelEntities context on every read.
 */
using System.Data.Entity;
using Elrarel.ServiceManager.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;

namespace Elrarel.ServiceManager.ServicesThreadManager
{
    public class UtcmsCartableServiceThreadManager
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();
    }
}
