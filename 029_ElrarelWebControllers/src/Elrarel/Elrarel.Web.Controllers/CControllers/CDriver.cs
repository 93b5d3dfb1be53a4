/*
 * Builds a query of vehicles linked to the signed-in driver, found by user name, and can narrow it
 * by plate number. Only the driver lookup runs here; the vehicle query is returned unexecuted.
 */
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Web.Controllers.CControllers
{
    public partial class CDriver
    {
        public async Task<IQueryable> GetVehicles(string plateNo = null) {
            var db = DbInstance;
            var driver = await db.Drivers.FirstOrDefaultAsync(x => x.UserName == Web.Share.Security.CurrentUser.CurrentUserInfo.UserName);

            // If no driver row matches the current user name, this returns null rather than an
            // empty query, so callers must check for it.
            if (driver == null)
                return null;

            // Leaves out links deleted by either side and links flagged as added by the owner.
            var vehicles = (from dv in db.VehicleDrivers
                            join vehicle in db.vwVehicles on dv.VehicleId equals vehicle.VehicleId
                            where dv.DriverId == driver.DriverId
                            && dv.DeletedByVehicleOwnerDate == null
                            && dv.DeletedByDriverDate == null
                            && dv.IsAddedByOwner != true
                            select new
                            {
                                // RequestState checks rejection before acceptance, so a row with
                                // both dates gets the rejected label.
                                vehicle.MISPlate,
                                vehicle.System,
                                vehicle.Color,
                                vehicle.PlateNo,
                                dv.VehicleDriverId,
                                dv.AcceptedDate,
                                dv.CreateDate,
                                dv.RejectedDate,
                                RequestState = dv.RejectedDate != null ? "رد شده" : dv.AcceptedDate != null ? "تایید شده" : "در دست بررسی"
                            }).AsQueryable();

            // A blank plate leaves the query unfiltered. Otherwise the text is converted to an
            // integer and matched against PlateNo.
            if (!plateNo.IsNullOrEmptyOrWhiteSpace())
            {
                var intPlateNo = plateNo.ToInt32(false);
                vehicles = vehicles.Where(x => x.PlateNo == intPlateNo);
            }

            return vehicles;
        }
    }
}
