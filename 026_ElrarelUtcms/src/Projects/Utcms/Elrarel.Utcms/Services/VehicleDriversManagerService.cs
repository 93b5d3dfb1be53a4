/*
 * Links a driver to a vehicle in VehicleDrivers and marks the link as accepted and synced with
 * UTCMS. The string overload resolves a national code to a DriverId and hands off to the int
 * overload. The int overload either inserts a new link or revives the newest existing one, then
 * saves. Each overload opens its own ElrarelEntities, so the outer context stays open while the
 * inner one does the work.
 */
using Elrarel.Share;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Utcms.Services
{
    public class VehicleDriversManagerService
    {
        #region
        public static async Task<ServiceResult> UpdateElrarelVehicleDriversAsync(int vehicleId, string driverNationalCode)
        {
            // Busines Logic
            using (ElrarelEntities db = new ElrarelEntities())
            {
                // The row is read without tracking because only its DriverId is needed. If several
                // drivers share the code, the first one returned wins.
                var selectedDriver = await db.Drivers.AsNoTracking().FirstOrDefaultAsync(p => p.NationalCode == driverNationalCode);
                if (selectedDriver == null)
                {
                    return ServiceResult.GetUnSuccessful("Driver not found in Drivers.");
                }

                var result = await UpdateElrarelVehicleDriversAsync(vehicleId, selectedDriver.DriverId);
                return result;
            }
        }
        public static async Task<ServiceResult> UpdateElrarelVehicleDriversAsync(int vehicleId, int driverId)
        {
            // Busines Logic
            using (ElrarelEntities db = new ElrarelEntities())
            {
                // All matching rows are loaded and tracked, because duplicates for the same
                // vehicle and driver pair may exist and changes to the chosen one must be saved.
                var selectedVehicleDriverLst = await db.VehicleDrivers.Where(p => p.VehicleId == vehicleId && p.DriverId == driverId).ToListAsync();
                if (selectedVehicleDriverLst.Count == 0)
                {
                    // A new link is accepted at once, with no rejection or deletion dates, and is
                    // flagged as updated by UTCMS.
                    db.VehicleDrivers.Add(new VehicleDrivers()
                    {
                        VehicleId = vehicleId,
                        DriverId = driverId,
                        CreateDate = DateTime.Now,
                        //Status
                        AcceptedDate = DateTime.Now,
                        RejectedDate = null,
                        DeletedByDriverDate = null,
                        DeletedByVehicleOwnerDate = null,
                        DeletedByAdminDate = null,
                        //Descriptions
                        Description = "By Sync Service",
                        //UTCMS
                        IsUtcmsUpdated = true,
                        UtcmsCheckdDate = DateTime.Now,
                        IsDeleted = false
                    });
                }
                else
                {
                    // When duplicates exist, only the row with the highest VehicleDriverId is
                    // reset. The others keep their current state.
                    var selectedVehicleDriver = selectedVehicleDriverLst
                        .OrderByDescending(p => p.VehicleDriverId).FirstOrDefault();

                    // CreateDate is overwritten, so after a sync it shows the time of that sync,
                    // not when the link was first made.
                    selectedVehicleDriver.CreateDate = DateTime.Now;
                    //Status
                    selectedVehicleDriver.AcceptedDate = DateTime.Now;
                    // Clearing every rejection and deletion date, together with IsDeleted below,
                    // revives a link that had been rejected or deleted by anyone.
                    selectedVehicleDriver.RejectedDate = null;
                    selectedVehicleDriver.DeletedByDriverDate = null;
                    selectedVehicleDriver.DeletedByVehicleOwnerDate = null;
                    selectedVehicleDriver.DeletedByAdminDate = null;
                    //Descriptions
                    selectedVehicleDriver.Description = "By Sync Service";
                    //UTCMS
                    selectedVehicleDriver.IsUtcmsUpdated = true;
                    selectedVehicleDriver.UtcmsCheckdDate = DateTime.Now;
                    selectedVehicleDriver.IsDeleted = false;
                }
                // One save commits either the insert or the update. The vehicleId itself is never
                // checked against a vehicles table here.
                await db.SaveChangesAsync();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
        }
        #endregion
    }
}
