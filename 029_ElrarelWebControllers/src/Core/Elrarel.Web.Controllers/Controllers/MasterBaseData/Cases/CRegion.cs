/*
 * Reads regions, and each call opens its own context through DbInstance; GetList returns a
 * deferred projection of id and title, while GetRegionsList loads full entities into a list at
 * once.
 */
using System.Collections.Generic;
using System.Linq;
using Elrarel.Web.DAL;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CRegion
    {
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }
        public static object GetList()
        {
            var db = DbInstance;
            var q = from p in db.Regions
                    select new
                    {
                        p.RegionId,
                        p.Title,
                    };
            // Runs only when the caller enumerates it.
            return q;
        }
        public static List<Regions> GetRegionsList()
        {
            var db = DbInstance;
            var q = db.Regions.ToList();
            return q;
        }
    }
}
