/*
 * Serves the lookup lists behind voucher entry, such as times, regions, streets, goods, weights
 * and packings, each wrapped in a successful ServiceResult. Most methods read one table through a
 * fresh context from DbInstance. They project each row to an id and title pair and materialize the
 * list with ToList. Personality types come from a fixed in-memory list, and USSD goods come from
 * UssdServices.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Vouchers.Models;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Vouchers.Services
{
    public class BaseTablesService
    {
        /// <summary>
        /// Each read builds a new ElrarelEntities, so every method runs its query on its own
        /// context and none is shared between calls.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get { return new ElrarelEntities(); }
        }
        /// <summary>
        /// None of these async methods awaits anything, so the list is loaded synchronously before
        /// the completed task is returned.
        /// </summary>
        public static async Task<ServiceResult> Times()
        {
            var db = DbInstance;
            return ServiceResult.GetSuccessful(
                Const.MESSAGE_SUCCESS,
                (from t in db.VoucherTimes
                 select new { VoucherTimeId = t.VoucherTimeId, Title = t.Title }).ToList(),
                 "پيام سيستم");
        }
        /// <summary>
        /// The anonymous rows rename RegionId to VoucherRegionId, so callers see that key name
        /// rather than the entity's.
        /// </summary>
        public static async Task<ServiceResult> Regions()
        {
            var db = DbInstance;
            return ServiceResult.GetSuccessful(
                Const.MESSAGE_SUCCESS,
                (from t in db.Regions
                 select new { VoucherRegionId = t.RegionId, Title = t.Title }).ToList(),
                 "پيام سيستم");
        }
        /// <summary>
        /// Only passways whose RegionId equals regionId are returned. An id with no matches still
        /// gives a successful result holding an empty list.
        /// </summary>
        public static async Task<ServiceResult> Streets(int regionId)
        {
            var db = DbInstance;
            return ServiceResult.GetSuccessful(
                Const.MESSAGE_SUCCESS,
                (from p in db.VoucherPasswayToRegion
                 where p.RegionId == regionId
                 select new { StreetId = p.PasswayToRegionId, Title = p.Title }).ToList(),
                 "پيام سيستم");
        }
        public static async Task<ServiceResult> Goods()
        {
            var db = DbInstance;
            return ServiceResult.GetSuccessful(
                Const.MESSAGE_SUCCESS,
                (from t in db.VoucherGoods
                 select new { VoucherGoodId = t.VoucherGoodId, Title = t.Title }).ToList(),
                 "پيام سيستم");
        }
        /// <summary>
        /// Passes through whatever result UssdServices.UssdVoucherGoods produces, without using
        /// DbInstance.
        /// </summary>
        public static async Task<ServiceResult> USSDGoods()
        {
            return UssdServices.UssdVoucherGoods();
        }
        public static async Task<ServiceResult> Weights()
        {
            var db = DbInstance;
            return ServiceResult.GetSuccessful(
                Const.MESSAGE_SUCCESS,
                (from t in db.VoucherWeight
                 select new { VoucherWeightId = t.VoucherWeightId, Title = t.Title }).ToList(),
                 "پيام سيستم");
        }
        /// <summary>
        /// Returns an untracked query that has not run yet. Rows are read only when the caller
        /// enumerates it, through the context created here.
        /// </summary>
        public static async Task<IQueryable> Weights2()
        {
            var db = DbInstance;
            return db.VoucherWeight.AsNoTracking().AsQueryable();
        }
        public static async Task<ServiceResult> Packings()
        {
            var db = DbInstance;
            return ServiceResult.GetSuccessful(
                Const.MESSAGE_SUCCESS,
                (from t in db.VoucherPacking
                 select new { VoucherPackingId = t.VoucherPackingId, Title = t.Title }).ToList(),
                 "پيام سيستم");
        }
        /// <summary>
        /// Builds two fixed entries in memory, with ids 1 and 2, instead of reading a table.
        /// </summary>
        public static async Task<ServiceResult> Peronalities()
        {
            var db = DbInstance;
            List<VoucherPersonalitiesModel> lst = new List<VoucherPersonalitiesModel>();
            lst.Add(new VoucherPersonalitiesModel()
            {
                VoucherPersonalityId = 1,
                Title = "حقیقی",
            });
            lst.Add(new VoucherPersonalitiesModel()
            {
                VoucherPersonalityId = 2,
                Title = "حقوقی",
            });
            return ServiceResult.GetSuccessful(
               Const.MESSAGE_SUCCESS,
               lst,
                "پيام سيستم");
        }

    }
}
