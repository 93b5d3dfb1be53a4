/*
 * Builds the data printed on a driver's licence card. Only the driver-licence subsystem is
 * handled. The licence is found by its GUID in vwDriverLicensing without change tracking, must be
 * in status 2, and is shaped into an anonymous object returned inside a successful ServiceResult.
 * Every failure, including an unparsable GUID or a database error, comes back as an unsuccessful
 * result rather than an exception.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System;
using System.Data.Entity;
using System.Threading.Tasks;

namespace Elrarel.Customize.Ralmera.Logic.Services
{
    /// <summary>
    /// اطلاعات چاپ کارت پروانه (CustomizeServices.NewProxy)؛ پروانه راننده با شناسه GUID آن
    /// </summary>
    public class LicensingCertService
    {
        /// <summary>
        /// Each read of this property creates a new context.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public async Task<ServiceResult> PrintToLicensingCertByGUIDAsync(int subSystemId, string guid)
        {
            // Only SubSystems.DriverLicense (3) is accepted; any other id is refused before the
            // database is touched.
            if (subSystemId != (int)Web.Share.SubSystems.DriverLicense)
            {
                return ServiceResult.GetUnSuccessful("چاپ این نوع پروانه تعریف نشده است", null, "پيام سيستم");
            }
            try
            {
                // A malformed string throws FormatException and a null throws
                // ArgumentNullException; both reach the catch below.
                var dbGuid = Guid.Parse(guid);
                var db = DbInstance;
                var selectedLicense = await db.vwDriverLicensing.AsNoTracking().FirstOrDefaultAsync(p => p.DriverLicenseGUID == dbGuid);
                if (selectedLicense == null)
                {
                    return ServiceResult.GetUnSuccessful("پروانه مورد نظر یافت نشد", null, "پيام سيستم");
                }
                // 2 is the approved status; any other status is refused.
                if (selectedLicense.LicenseStatusId != 2)
                {
                    return ServiceResult.GetUnSuccessful("پروانه مورد نظر تایید و صادر نشده است", null, "پيام سيستم");
                }

                // For PermitLevel the first true flag wins, in the order P1, P2, P3, VIP, and a
                // null flag counts as false. For example, P2 and VIP both true gives "پایه 2", and
                // no flag set gives an empty string.
                var data = new
                {
                    PermitNumber = selectedLicense.LicenseNumber,
                    PermitLevel = selectedLicense.CertificateP1.GetValueOrDefault() ? "پایه 1" : selectedLicense.CertificateP2.GetValueOrDefault() ? "پایه 2" : selectedLicense.CertificateP3.GetValueOrDefault() ? "پایه 3" : selectedLicense.CertificateVIP.GetValueOrDefault() ? "پایه ویژه" : "",
                    LicenseDate = selectedLicense.LicenseDate.ToShamsiShortDateString(),
                    UTCMSExpireDate = selectedLicense.UTCMSExpireDate.ToShamsiShortDateString(),
                    FullName = selectedLicense.Name + " " + selectedLicense.Family,
                    selectedLicense.NationalCode,
                    selectedLicense.DriverId,
                    selectedLicense.UTCMSTrackingCode,
                    Customize = SystemSettings.Customize.ToString()
                };
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, data, "پيام سيستم");
            }
            catch (Exception ex)
            {
                // The exception's own message is passed back to the caller.
                return ServiceResult.GetUnSuccessful(ex.Message, null, "پيام سيستم");
            }
        }
    }
}
