/*
 * Serves the office PC-POS client's driver-licence lookups and imports. GetDriverLicensingInfo
 * merges three sources for one national code into a LicenseInquiryImportAndResultModel: UTCMS's
 * inquiry, the last LMS licence, and this system's DriverLicensing and Users rows. The import
 * first lets UsersInfoService register the requesting user, and only then hands the mapped model
 * to LmsManager.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.Models;
using Elrarel.Utcms.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Users.Models;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using static Elrarel.Web.Share.Const;

namespace Elrarel.Web.PcPos.Services
{
    /// <summary>پروانه اشتغال رانندگان برای برنامه PC-POS دفاتر (همتای VehiclesService برای رانندگان)</summary>
    public class DriversService
    {
        /// <summary>
        /// Each read of DbInstance builds a new context, so GetDriverLicensingInfo keeps one in db
        /// and runs both of its queries on it.
        /// </summary>
        static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// وضعیت پروانه اشتغال راننده در UTCMS، آخرین پروانه او در LMS و کاربر و پروانه او در این سامانه
        /// </summary>
        public static async Task<ServiceResult> GetDriverLicensingInfo(string nationalCode)
        {
            var result = new LicenseInquiryImportAndResultModel() { NationalCode = nationalCode };

            // Its LicenseStatusTitle becomes State only when LMS also has a licence; the whole
            // answer is still returned as UtcmsInquiryResult.
            var utcmsResult = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(nationalCode);

            var lic = await LmsServices.GetDriverLicenseAsync(null, nationalCode);
            if (lic.Count > 0)
            {
                // The last entry of the LMS list is taken as the current licence. A null
                // DriverLicenseId becomes 0, and a null TrackingCode stays null.
                var lastLic = lic.LastOrDefault();
                result.TrackingCode = lastLic.TrackingCode?.ToString();
                result.FullName = $"{lastLic.FirstName} {lastLic.LastName}";
                result.DriverLicenseId = (int)lastLic.DriverLicenseId.GetValueOrDefault();
                result.State = utcmsResult.LicenseStatusTitle;
            }

            var db = DbInstance;
            // When several non-deleted rows share the code, the one with the highest
            // DriverLicenseId wins. With none, DriverId and LicenseStatusId keep their defaults,
            // and a null status is read as 0.
            var selectedDriver = db.DriverLicensing.AsNoTracking().Where(p => p.NationalCode == nationalCode && p.IsDeleted != true)
                .OrderByDescending(p => p.DriverLicenseId).FirstOrDefault();
            if (selectedDriver != null)
            {
                result.DriverId = selectedDriver.DriverId;
                result.LicenseStatusId = selectedDriver.LicenseStatusId.GetValueOrDefault();
            }

            var selectedUser = db.Users.AsNoTracking().FirstOrDefault(p => p.NationalCode == nationalCode && p.IsDeleted != true);
            if (selectedUser != null)
            {
                result.UserId = selectedUser.UserId;
                // A user without a user name is shown as نامشخص. The user's FullName replaces the
                // name built from LMS unless it is null.
                result.UserName = selectedUser.UserName ?? "نامشخص";
                result.FullName = selectedUser.FullName ?? result.FullName;
            }
            result.UtcmsInquiryResult = utcmsResult;
            return ServiceResult.GetSuccessful(MESSAGE_SUCCESS, result);
        }

        /// <summary>
        /// ثبت نام کاربر راننده (اگر نام کاربری ندارد) و ورود درخواست پروانه اشتغال او از UTCMS به این سامانه
        /// </summary>
        public static async Task<ServiceResult> ImportDriverRequestLicenseFromDbWithUserRegistrationAsync(UserRegistrationModel param)
        {
            // A non-null result is a registration failure and stops the import. Null means the
            // user already had a user name, was registered, or was a duplicate.
            var registrationFailure = await UsersInfoService.RegisterRequestingUserAsync(param);
            if (registrationFailure != null)
            {
                return registrationFailure;
            }
            var paramImportDriverFromDB = param.MapAndClone<LicenseInquiryImportAndResultModel>();
            return await LmsManager.ImportDriverRequestLicenseFromDBAsync(paramImportDriverFromDB, true);
        }
    }
}
