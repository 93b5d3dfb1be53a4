/*
 * Looks up a driver licence by a GUID passed as a string, rejects it unless its status and type
 * codes match the accepted values, and returns a print-ready summary inside a ServiceResult. Any
 * exception, including a malformed GUID, is turned into an unsuccessful result carrying the
 * exception message.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;


namespace Elrarel.Web.Controllers.CControllers
{
    /// <summary>
    /// کنترلر رانندگان
    /// </summary>
    public partial class CDriver
    {
        public async Task<ServiceResult> GetLicensingDriverByTrackingCode(string guid)
        {
            try
            {
                // A null or malformed string makes Guid.Parse throw, which the catch below turns
                // into a failed result.
                var dbGuid = Guid.Parse(guid);
                ElrarelEntities dbMain = DbInstance;
                // The projection keeps only the needed view columns, and FirstOrDefault applies
                // the GUID filter, so if several rows share a GUID only the first is used.
                var select = (from p in dbMain.vwDriverLicensing
                        select new
                        {
                            p.LicenseNumber,
                            p.CertificateP1,
                            p.CertificateP2,
                            p.CertificateP3,
                            p.CertificateVIP,
                            p.LicenseDate,
                            p.Name,
                            p.Family,
                            p.DriverLicenseGUID,
                            p.NationalCode,
                            p.DriverLicenseId,
                            p.LicenseStatusId,
                            p.LicenseTypeId,
                            p.DriverId,
                            p.UTCMSTrackingCode,
                            p.UTCMSExpireDate
                        }).FirstOrDefault(p => p.DriverLicenseGUID == dbGuid);
                if (select == null)
                    return ServiceResult.GetUnSuccessful(message: "پروانه مورد نظر یافت نشد", null, isDeveloper:false);
                // Status is checked before type, so a licence failing both checks reports the
                // status message.
                if (select.LicenseStatusId != 2)
                    return ServiceResult.GetUnSuccessful(message: "پروانه مورد نظر تایید و صادر نشده است", null,
                        isDeveloper: false);
                if (select.LicenseTypeId != 1)
                    return ServiceResult.GetUnSuccessful(message: "پروانه شما در شهر دیگری صادر شده است و از این شهرداری قابل چاپ نیست", null,
                        isDeveloper: false);
                // Takes the first attachment of type 132 for this driver; when none exists the
                // value stays null and is returned as null in the data.
                var drivingLicenseImage = dbMain.FileAttachments.FirstOrDefault(x =>
                    x.FnId == select.DriverId
                    && x.FileAttachmentTypeId == 132);

                var data = new
                {
                    select.LicenseNumber,
                    Rank = select.CertificateP1??false ? "پایه 1" :
                        select.CertificateP2 ?? false ? "پایه 2" :
                        select.CertificateP3 ?? false ? "پایه 3" :
                        select.CertificateVIP ?? false ? "پایه ویژه" : "",
                    select.UTCMSExpireDate,
                    DriverName = select.Name + " " + select.Family,
                    select.NationalCode,
                    select.DriverId,
                    select.UTCMSTrackingCode,
                    CityName = SystemSettings.Customize.ToString(),
                    DrivingLicenceImage = drivingLicenseImage
                };

                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, data);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message, null, isDeveloper: false);
            }
        }
    }
}
