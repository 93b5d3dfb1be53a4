/*
 * Links a driver to the vehicles UTCMS lists on that driver's employment licence. The local
 * licence row supplies the UTCMS tracking code, and LmsManager returns the UTCMS records for that
 * code. For each listed car, the plate parts are rebuilt into the local PlateNo to find a
 * Licensing row that has a vehicle. Each match is handed to VehicleDriversManagerService together
 * with the licence's DriverId.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;

namespace Elrarel.Utcms.Services
{
    public class DriverVehiclesService
    {
        /// <summary>
        /// بروزرسانی خودروهای راننده از روی پروانه اشتغال او در UTCMS (lstLMS_CarInfo)
        /// </summary>
        public static async Task<ServiceResult> UpdateUtcmsDriverVehiclesAsync(int driverLicenseId)
        {
            try
            {
                using (ElrarelEntities db = new ElrarelEntities())
                {
                    var lic = await db.DriverLicensing.AsNoTracking().FirstOrDefaultAsync(p => p.DriverLicenseId == driverLicenseId);
                    if (lic == null)
                    {
                        return ServiceResult.GetUnSuccessful("پروانه اشتغال مورد نظر یافت نشد");
                    }

                    // Only the first record returned is used; any others are ignored.
                    var lst = await LmsManager.GetDriverLicenseByTrackingCodeAsync(lic.UTCMSTrackingCode);
                    if (lst.Count == 0)
                    {
                        return ServiceResult.GetUnSuccessful("پروانه ای با این کد پیگیری در UTCMS یافت نشد");
                    }

                    var cars = lst[0].lstLMS_CarInfo;
                    if (cars == null || cars.Count == 0)
                    {
                        return ServiceResult.GetSuccessful("هیچ خودرویی به این راننده انتساب داده نشده است");
                    }

                    foreach (var car in cars)
                    {
                        // Cars without the second plate part are skipped, and the other parts are
                        // used as they come. A null IRCarTagPart3 makes Value throw, which ends in
                        // the general catch and stops the whole loop.
                        if (car.IRCarTagPart2 == null)
                            continue;
                        // The parts are joined as text in the order 2, 3, 4, 1, with part 3 padded
                        // to two digits. For example, parts 12, 5, 345 and 67 become "120534567",
                        // which converts to 120534567.
                        var plateNo = Convert.ToInt32(car.IRCarTagPart2.ToString() + car.IRCarTagPart3.Value.ToString("00") + car.IRCarTagPart4.ToString() + car.IRCarTagPart1.ToString());
                        // Cars with no local licence that carries a vehicle are skipped silently.
                        var vLic = await db.Licensing.AsNoTracking().FirstOrDefaultAsync(p => p.PlateNo == plateNo && p.VehicleId != null);
                        if (vLic == null)
                            continue;

                        var result = await VehicleDriversManagerService.UpdateElrarelVehicleDriversAsync(vLic.VehicleId.Value, lic.DriverId);
                        // The first failed update ends the loop and is returned. Vehicles updated
                        // before it stay updated.
                        if (!result.IsSuccessful)
                            return result;
                    }

                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                }
            }
            catch (EndpointNotFoundException)
            {
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
    }
}
