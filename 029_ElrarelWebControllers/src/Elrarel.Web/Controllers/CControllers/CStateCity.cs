/*
 * Serves province and city lookups as deferred Entity Framework queries, each on a freshly created
 * context that is left open so the caller can enumerate the result later.
 */
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Web;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CStateCity
    {
        /// <summary>
        /// Each access constructs a new context, so methods read it once into a local; the query
        /// runs only when the caller enumerates it.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();
        /// <summary>
        /// استان
        /// </summary>
        /// <returns></returns>
        public static IQueryable GetStateList()
        {
            var db = DbInstance;
            return db.Province.AsQueryable();

        }
        /// <summary>
        /// شهر
        /// </summary>
        /// <param name="stateId"></param>
        /// <returns></returns>
        public static IQueryable GetCityList(int stateId)
        {
            var db = DbInstance;
            // With proxy creation off, cities come back as plain entity objects, so their
            // navigation properties are not lazy-loaded.
            db.Configuration.ProxyCreationEnabled = false;
            return db.ProvinceCities.Where(p=>p.ProvinceId==stateId).AsQueryable();

        }
    }
}
