/*
 * Serves a review workflow over traffic records. The list method turns the date range into whole
 * days and then filters a view of records by plate and by whether an operator has checked them.
 * The save method updates a single record's vehicle details and stamps it with the current user
 * and time. Each method opens its own database context, so no tracked state is shared between
 * calls.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Models.Traffic;
using Elrarel.Web.DAL;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Share.Security;

namespace Elrarel.Traffic.Services
{
    public class CheckOperatorService
    {
        /// <summary>
        /// Every read of this property constructs a new context, so each method works with separate
        /// change tracking.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get => new ElrarelEntities();
        }
        public static async Task<IQueryable> CheckOperatorListAsync(int plateNo,DateTime? trafficDateFrom,DateTime? trafficDateTo, int checkedState)
        {
            var db = DbInstance;

            // A given start date is normalized with ToStartTimeOfDate, and a missing one defaults
            // to today. The end date below is handled the same way, so omitting both limits the
            // list to today's records.
            if (trafficDateFrom != null)
            {
                trafficDateFrom = ((DateTime)trafficDateFrom).ToStartTimeOfDate();
            }
            else
            {
                trafficDateFrom = DateTime.Now.ToStartTimeOfDate();
            }
            if (trafficDateTo != null)
            {
                trafficDateTo = ((DateTime)trafficDateTo).ToEndTimeOfDate();
            }
            else
            {
                trafficDateTo = DateTime.Now.ToEndTimeOfDate();
            }

            // AsNoTracking fits a read-only listing, and the query stays deferred so the caller
            // can compose it further or enumerate it.
            var q = db.vwCheckOperatorVehiclesList.AsNoTracking().Where(p=> p.TrafficDate >= trafficDateFrom && p.TrafficDate<= trafficDateTo).AsQueryable();
            // A plateNo of 0 disables the plate filter.
            if (plateNo != 0) q = q.Where(p => p.PlateNo == plateNo);
            // Only 1 selects checked rows, meaning those with a non-null CheckedByUserName. Any
            // other value, such as 0 or 2, returns only unchecked rows.
            if (checkedState == 1) q = q.Where(p => p.CheckedByUserName != null);
            else q = q.Where(p => p.CheckedByUserName == null);

            return q;
        }
        public static async Task<ServiceResult> TrafficVehicleImageAsync(int trafficId)
        {
            var db = DbInstance;

            var result = db.FileAttachments.FirstOrDefault(p => p.FileAttachmentId == 1) ;

            if (result != null)
            {
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS,result);
            }
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }
        public static async Task<ServiceResult> TrafficPlateImageAsync(int trafficId)
        {
            var db = DbInstance;

            var result = db.FileAttachments.FirstOrDefault(p => p.FileAttachmentId == 1);

            if (result != null)
            {
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);
            }
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }
        public static async Task<ServiceResult> SaveCheckOperatorAsync(CheckOperatorModel param)
        {
            var db = DbInstance;
            // A missing Id returns an unsuccessful result with a fixed message, and nothing is
            // saved.
            var selectedRecord = db.CheckOperatorVehicles.FirstOrDefault(p => p.Id == param.CheckOperatorId);
            if (selectedRecord == null)
            {
                return ServiceResult.GetUnSuccessful("تردد و ناوگان مورد نظر یافت نشد");
            }

            // The plate is replaced only when it differs, while usage and vehicle type are always
            // overwritten with whatever the model holds.
            if (param.PlateNo != selectedRecord.PlateNo) selectedRecord.PlateNo = param.PlateNo;
            selectedRecord.CarUsageId = param.UsageId;
            selectedRecord.VehicleTypeId = param.VehicleTypeId;
            // Setting CheckedByUserName is what the list's checkedState filter tests, so a saved
            // record counts as checked from then on.
            selectedRecord.CheckedByUserName = CurrentUser.CurrentUserInfo.UserName;
            selectedRecord.CheckedByUserId = CurrentUser.CurrentUserInfo.UserId;
            selectedRecord.CheckedDate = DateTime.Now;

            // All changed fields go to the database in one synchronous call.
            db.SaveChanges();
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
        }
    }
}
