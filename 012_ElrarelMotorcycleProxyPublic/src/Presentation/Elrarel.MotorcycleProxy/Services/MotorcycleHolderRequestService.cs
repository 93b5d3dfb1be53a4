/*
 * Creates one ElrarelEntities context for each service instance and offers a support company
 * lookup.
 */
using Elrarel.Web.DAL;
using System.Data.SqlClient;
using System.Linq;

namespace MotorcycleProxy.Services
{
    public class MotorcycleHolderRequestService
    {
        ElrarelEntities db;

        public MotorcycleHolderRequestService()
        {
            db = new ElrarelEntities();
        }

        public IQueryable GetMotorcycleSupportCompany(string searchQuery)
        {
            // Returns null for any searchQuery, so callers must handle a null result.
            return null;
        }

    }
}
