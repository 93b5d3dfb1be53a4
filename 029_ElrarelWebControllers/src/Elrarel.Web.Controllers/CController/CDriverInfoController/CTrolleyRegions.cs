/*
 * Static helpers for the trolley region lookup table: list all rows, add one, remove one and fetch
 * one by id. Each method opens its own context through DbInstance. When SaveChanges reports at
 * least one changed row, the method logs the insert or delete and then returns a success result.
 */
using System.Linq;
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CTrolleyRegions
    {
        /// <summary>
        /// Every access creates a new context, so each call works in isolation.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get { return new ElrarelEntities(); }
        }

        /// <summary>
        /// Returns a deferred query over all regions, which runs when the caller enumerates it.
        /// </summary>
        public static IQueryable TrolleyRegionsList()
        {
            var db = DbInstance;

            var trolleyRegionsList = db.TrolleyRegions.AsQueryable();

            return trolleyRegionsList;
        }

        public static ServiceResult TrolleyRegionsAdd(string title, int? order)
        {
            var db = DbInstance;

            var trolleyRegionRecod = new TrolleyRegions
            {
                Title = title,
                ListOrder = order
            };
            db.TrolleyRegions.Add(trolleyRegionRecod);

            var result = db.SaveChanges();

            if (result > 0)
            {
                trolleyRegionRecod.InsertLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            }

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
        }

        public static ServiceResult TrolleyRegionsRemove(int trolleyRegionId)
        {
            var db = DbInstance;

            var record = db.TrolleyRegions.FirstOrDefault(p => p.TrolleyRegionId == trolleyRegionId);

            // The row is removed outright; no deletion flag is involved.
            db.TrolleyRegions.Remove(record);

            var result = db.SaveChanges();

            if (result > 0)
            {
                record.DeleteLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            }

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
        }

        /// <summary>
        /// Returns null when no region has the id.
        /// </summary>
        public static object TrolleyRegionsGetById(int trolleyRegionId)
        {
            var db = DbInstance;
            var queryRegion = db.TrolleyRegions.FirstOrDefault(p => p.TrolleyRegionId == trolleyRegionId);

            return queryRegion;
        }
    }
}
