/*
 * Lists pending driver requests for the vehicles owned by the signed-in user, pairing each request
 * with its driver's details and its vehicle's licensing record.
 * GetDriverByCurrentVehiclesOwnerAsync only forwards to GetListOfDriverByUserName, which first
 * loads the user's vehicle IDs and then runs one joined query over the request table.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.Controllers.CControllers
{
    public partial class CDriver
    {
        public static async Task<object> GetListOfDriverByUserName(string searchValue)
        {
            ElrarelEntities db = DbInstance;
            // The owner's vehicle IDs are loaded into memory so the later Contains filter becomes
            // an IN list in the request query. An owner with no vehicles gives an empty list and
            // therefore no rows.
            List<int> vehicles = await db.Vehicles.Where(x => x.OwnerUserName == CurrentUser.CurrentUserInfo.UserName).Select(x => x.VehicleId).ToListAsync();
            // Inner joins drop any request without a matching driver or licensing row. A request
            // counts as pending only when none of its delete, reject or accept dates is set.
            var result = await db.VehicleDrivers
                .Join(db.Drivers, r => r.DriverId, d => d.DriverId, (request, driver) => new { request, driver })
                .Join(db.vwLicensing, r => (int?)r.request.VehicleId, v => v.VehicleId, (r, v) => new { r.request, r.driver, vehicle = v })
                .Where(x => vehicles.Contains(x.request.VehicleId))
                .Where(x => x.request.DeletedByVehicleOwnerDate == null && x.request.DeletedByDriverDate == null && x.request.RejectedDate == null && x.request.AcceptedDate == null)
                .Select(x => new
                {
                    DriverFullName = x.driver.Name + " " + x.driver.Family,
                    DriverNationalCode = x.driver.NationalCode,
                    DriverMobileNumber = x.driver.MobileNumber,
                    MISPlate = x.vehicle.MISPlate,
                    Vin = x.vehicle.Vin,
                    System = x.vehicle.System,
                    Color = x.vehicle.Color,
                    VehicleDriverId = x.request.VehicleDriverId,
                    AcceptedDate = x.request.AcceptedDate,
                    CreateDate = x.request.CreateDate,
                    RejectedDate = x.request.RejectedDate,
                    RequestState = x.request.RejectedDate != null ? "رد شده" : (x.request.AcceptedDate != null ? "تایید شده" : "در دست بررسی")
                })
                .ToListAsync();
            // The list of anonymous-typed rows is returned as object, so callers cannot reach its
            // fields through static types.
            return result;
        }

        /// <summary>درخواست های در دست بررسی رانندگان برای خودروهای مالک جاری</summary>
        public static async Task<object> GetDriverByCurrentVehiclesOwnerAsync(string searchValue)
        {
            return await GetListOfDriverByUserName(searchValue);
        }
    }
}
