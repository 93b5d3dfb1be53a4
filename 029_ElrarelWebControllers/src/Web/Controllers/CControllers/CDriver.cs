/*
 * Checks the signed-in user's driver identity and files their request to drive a vehicle, both as
 * static async methods returning a ServiceResult. Both read the current user's info and the shared
 * DbInstance context. Identity checking first looks for a matching row in Drivers and otherwise
 * asks GsbProxyService for the person's record, building an unsaved Drivers entity from the reply.
 * Adding a driver to a vehicle resolves the vehicle by GUID and the user's driver through their
 * licensing rows. It then inserts a VehicleDrivers row only when no active request already links
 * the two.
 */
namespace Elrarel.Web.Controllers.CControllers
{
    using System;
    using System.Data.Entity;
    using System.Linq;
    using System.Threading.Tasks;
    using Elrarel.Monitoring;
    using Elrarel.ValsaVanAPIProxy.Models;
    using Elrarel.ProxyServices.Services;
    using Elrarel.Share;
    using Elrarel.Share.Extensions;
    using Elrarel.Utility;
    using Elrarel.Web.DAL;
    using Elrarel.Web.Share;
    using Elrarel.Web.Share.ExtensionMethods;
    using Elrarel.Web.Share.Security;
    using Newtonsoft.Json;

    public partial class CDriver
    {
        public static async Task<ServiceResult> CheckDriverIdentity()
        {
            var nationalCode = CurrentUser.CurrentUserInfo.NationalCode;
            var birthDate = CurrentUser.CurrentUserInfo.BirthDate;

            // Both values come from the current user's profile, so an empty national code or birth
            // date stops here without touching the database or the proxy.
            if (birthDate.IsNullOrEmptyOrWhiteSpace() || nationalCode.IsNullOrEmptyOrWhiteSpace())
            {
                return ServiceResult.GetUnSuccessful("کدملی و تاریخ تولد را بدرستی وارد کنید ");
            }

            // The stored value is a slash-separated calendar date and is converted before
            // comparison, because Drivers.BirthDate holds a DateTime.
            var miladiBirthDate = birthDate.ToMiladiDateTime();

            var dbInstance = DbInstance;

            // Both national code and birth date must match; a driver with the right code but a
            // different birth date falls through to the proxy lookup.
            var driver = dbInstance.Drivers.Where(d => d.NationalCode == nationalCode && d.BirthDate == (DateTime?)miladiBirthDate).FirstOrDefault();

            if (driver != null)
            {
                return ServiceResult.GetSuccessful("اعتبا سنجی با موفقیت انجام شد", driver);
            }
            else
            {
                // Removing slashes turns a date like 1370/05/12 into the integer 13700512 that the
                // proxy call takes; a value with other characters makes Int32.Parse throw.
                var iBirthDate = Int32.Parse(birthDate.Replace("/", ""));
                var identityInfoResult = await GsbProxyService.SabtAhval_PersonInfoAsync(iBirthDate, nationalCode, true);

                if (identityInfoResult.IsSuccessful)
                {
                    // The proxy returns its payload as an object, so it is serialized to a string
                    // and deserialized with JalaliDateTimeConverter to read its date fields.
                    var result = JsonConvert.DeserializeObject<NationalCodeServiceResultModel>(identityInfoResult.ReturnValue.ToString(), new JalaliDateTimeConverter());
                    result.EnsureNamesAreSet();

                    // This entity is not added to the context, so nothing is saved here; the
                    // caller receives it as the result's value.
                    driver = new Drivers()
                    {
                        Name = result.FirstName,
                        Family = result.LastName,
                        NationalCode = result.NationalCode,
                        BirthDate = result.BirthDate.Date,
                        DrivingLicenseNumber = "NotExist",
                        UserName = CurrentUser.CurrentUserInfo.UserName
                    };

                    return ServiceResult.GetSuccessful("اعتبا سنجی با موفقیت انجام شد", driver);
                }
                else
                {
                    return identityInfoResult;
                }
            }
        }

        public static async Task<ServiceResult> AddDriverToVehicle(string vehicleGUID)
        {
            if (vehicleGUID.IsNullOrEmptyOrWhiteSpace())
            {
                return ServiceResult.GetUnSuccessful("خودرو به درستی انتخاب نشده است");
            }
            // Guid.Parse throws FormatException for a non-GUID string, and this happens outside
            // the try block below.
            var vGUID = Guid.Parse(vehicleGUID);

            var dbInstance = DbInstance;

            var vehicle = await dbInstance.Vehicles.Where(x => x.VehicleGUID == vGUID).FirstOrDefaultAsync();
            if (vehicle == null)
            {
                return ServiceResult.GetUnSuccessful("خودرو مورد نظر در سامانه یافت نشد");
            }

            // The join yields only drivers owned by the current user that have a licensing row
            // with status 1 or 2; a user without one cannot request a vehicle.
            var driver = await dbInstance.Drivers.Join(dbInstance.DriverLicensing,
                                                      d => d.DriverId,
                                                      l => l.DriverId,
                                                      (d, l) => new { driver = d, license = l })
                                                        .Where(x => x.driver.UserName == CurrentUser.CurrentUserInfo.UserName && (x.license.LicenseStatusId == 2 || x.license.LicenseStatusId == 1))
                                                        .Select(x => x.driver)
                                                        .FirstOrDefaultAsync();

            if (driver == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر گرامی انتخاب خودرو مستلزم دریافت پروانه اشتغال می باشد لطفا پس از ثبت پروانه اشتغال خود مجدد اقدام کنید");
            }

            // Only links not deleted by either side and not rejected count, so a previously
            // rejected or deleted request does not block a new one.
            var vehicleDriver = await dbInstance.VehicleDrivers.Where(x => x.VehicleId == vehicle.VehicleId && x.DriverId == driver.DriverId && x.DeletedByVehicleOwnerDate == null && x.DeletedByDriverDate == null && x.RejectedDate == null).FirstOrDefaultAsync();

            if (vehicleDriver != null)
            {
                // An existing active link returns an unsuccessful result whose message differs by
                // whether AcceptedDate is set.
                if (vehicleDriver.AcceptedDate != null)
                {
                    return ServiceResult.GetUnSuccessful("کاربر گرامی درخواست شما تایید شده است");
                }
                else
                {
                    return ServiceResult.GetUnSuccessful("کاربر گرامی درخواست شما در دست بررسی است");
                }
            }

            // The new row has no AcceptedDate, so a later call finds it active and unaccepted.
            var entity = new VehicleDrivers()
            {
                DriverId = driver.DriverId,
                VehicleId = vehicle.VehicleId,
                CreateDate = DateTime.Now
            };
            try
            {
                dbInstance.VehicleDrivers.Add(entity);
                dbInstance.Entry(entity).State = EntityState.Added;

                int result = await dbInstance.SaveChangesAsync();

                // SaveChangesAsync returns the number of written rows, and any nonzero count
                // converts to true.
                if (Convert.ToBoolean(result))
                {
                    return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد");
                }

                return ServiceResult.GetSuccessful("متاسفانه ذخیره سازی انجام نشد لطفا پس از بررسی صحت اطلاعات مجدد اقدام کنید");
            }
            catch (Exception ex)
            {
                // Exceptions from saving are logged through ElmahLog and turned into an
                // unsuccessful result instead of propagating.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در انجام عملیات لطفا پس از بررسی صحت اطلاعات مجدد اقدام کنید");
            }
        }
    }
}
