/*
 * Holds only a property that builds a new ElrarelEntities context on every read.
 */
using Elrarel.Web.DAL;

namespace Elrarel.ServiceManager.Services
{
    public class UtcmsCartableServiceManager
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();
    }
}
