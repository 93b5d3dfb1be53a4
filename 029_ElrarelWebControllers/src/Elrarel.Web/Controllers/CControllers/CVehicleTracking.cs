/*
 * Stamps and inserts vehicle tracking rows, and builds a deferred query over one vehicle's
 * tracking history that joins the driver's first and last names into one field.
 */
using Elrarel.Utcms;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Share.Security;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CVehicleTracking
    {
        /// <summary>
        /// ثبت سوابق وسیله نقلیه
        /// </summary>
        /// <param name="trackingData"></param>
        /// <returns></returns>
        public static async Task<int> SaveTracking(VehiclesTracking trackingData)
        {
            try
            {
                // Overwrites any requester and creation time the caller supplied with the current
                // user's name and the server's local clock.
                trackingData.RequestedByUsername = CurrentUser.CurrentUserInfo.UserName;
                trackingData.CreateDate = DateTime.Now;
                using (var db = new ElrarelEntities())
                {
                    db.VehiclesTracking.Add(trackingData);

                    // Yields 1 for this single insert; any exception inside the try, including one
                    // while reading the current user, is logged and turned into 0.
                    return await db.SaveChangesAsync();
                }
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return 0;
            }
        }

        /// <summary>
        /// سوابق یک وسیله نقلیه
        /// </summary>
        /// <param name="vehicleId"></param>
        /// <returns></returns>
        public static IQueryable GetInQuery(int vehicleId)
        {
            // Ids of zero or below give null rather than an empty query, so callers must check for
            // null.
            if (vehicleId <= 0)
                return null;

            var ctx = new ElrarelEntities();
            // The query runs only when the caller enumerates it, so the context is left open here;
            // DriverName "X" and DriverFamily "Y" become "X Y".
            var result = ctx.vwVehiclesTracking.Where(x => x.VehicleId == vehicleId).Select(x => new
            {
                x.VehicleId,
                x.State,
                x.RequestedByUsername,
                x.CreateDate,
                x.CompanyName,
                DriverFullName = x.DriverName + " " + x.DriverFamily,
                x.DriverUsername,
                x.TransferToPlateNo,
                x.TransferToVIN,
                x.MISPlate
            }).AsQueryable();

            return result;
        }
    }
}
