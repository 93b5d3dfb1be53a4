/*
 * Holds only a DbInstance property that returns a new database context on each read.
 */
using Elrarel.Web.DAL;

namespace Elrarel.Customize.Fennodex.BGServices.ServicesThreadManager
{
    public class FennodexAccountManagerThreadManager
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();
    }
}
