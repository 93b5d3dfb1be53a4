/*
 * Looks up a driver license by the GUID text and builds the data for printing its insurance
 * letter, returning it inside a ServiceResult. The license must have status 2 and type 1. The
 * type-1 letter stored for the license is reused, or a new one is created and saved. Letter,
 * license fields and the driver's type-132 attachment are then merged into one anonymous object.
 * Any exception, including a malformed GUID, comes back as an unsuccessful result.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using System;
using System.Linq;
using System.Threading.Tasks;
namespace Elrarel.Web.Controllers.CControllers
{
    public class LetterService
    {
        /// <summary>
        /// Each read builds a new context, so the method reads it once into a local and uses that
        /// one context for its queries, the insert and the save.
        /// </summary>
        private static ElrarelEntities DbInstance { get { return new ElrarelEntities(); } }
        public async static Task<ServiceResult> PrintInsuranceLetterByGuidAsync(string guid)
        {
            try
            {
                Guid? dbGuid = Guid.Parse(guid);
                var dbInstance = DbInstance;
                // The projection keeps only the listed columns; FirstOrDefault gives null when no
                // row has the GUID.
                var selectedLicense = dbInstance.vwDriverLicensing.Select(p => new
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
                // The checks run in order, so a missing license is reported before its status, and
                // its status before its type.
                if (selectedLicense == null) return ServiceResult.GetUnSuccessful("پروانه مورد نظر یافت نشد");
                if (selectedLicense.LicenseStatusId != 2) return ServiceResult.GetUnSuccessful("پروانه مورد نظر تایید و صادر نشده است");
                if (selectedLicense.LicenseTypeId != 1) return ServiceResult.GetUnSuccessful("پروانه شما در شهر دیگری صادر شده است و از این شهرداری قابل چاپ نیست");

                // File may be null; it is passed through as is.
                var file = dbInstance.FileAttachments.FirstOrDefault(x => x.FnId == selectedLicense.DriverId && x.FileAttachmentTypeId == 132);
                // Reusing the stored letter means repeated prints of one license show the same
                // number and creation date.
                var letter = dbInstance.Letters.FirstOrDefault(p => p.LetterTypeId == 1 && p.FnKey == selectedLicense.DriverLicenseId);
              
                if (letter == null)
                {
                    // The number joins the Shamsi year, "01" and the largest LetterId plus one:
                    // with a year part of 1402 and a largest id of 57 it is "14020158". With no
                    // letters the suffix is 1.
                    letter = new Letters
                    {
                        LetterGUID = Guid.NewGuid(),
                        CreateDate = DateTime.Now,
                        LetterTypeId = 1,
                        FnKey = selectedLicense.DriverLicenseId,
                        LetterNumber = DateTimeExtensions.ToShamsiYear(DateTime.Now) + "01" + ((dbInstance.Letters.Count() > 0 ? dbInstance.Letters.Max(p => p.LetterId) : 0) + 1),
                        ValidToDate = null,
                        RequestedByUserName = CurrentUser.CurrentUserInfo.UserName,
                        RegYear = null,
                        RegMonth = null,
                        RegDay = null,
                        IsExpired = null,
                        IsDeleted = null
                    };
                    dbInstance.Letters.Add(letter);
                    // Saving before building the result makes the new letter persist even if later
                    // steps throw.
                    dbInstance.SaveChanges();
                }
                // LicenseType takes the first true certificate flag in the order P1, P2, P3, VIP,
                // and is empty if none is true.
                var result = new
                {
                    LetterNumber = letter.LetterNumber,
                    CreateDate = letter.CreateDate,
                    LicenseNumber = selectedLicense.LicenseNumber,
                    LicenseType = selectedLicense.CertificateP1 == true ? "پایه 1" : selectedLicense.CertificateP2 == true ? "پایه 2" : selectedLicense.CertificateP3 == true ? "پایه 3" : selectedLicense.CertificateVIP == true ? "پایه ویژه" : "",
                    UTCMSExpireDate = selectedLicense.UTCMSExpireDate,
                    Name = selectedLicense.Name + " " + selectedLicense.Family,
                    NationalCode = selectedLicense.NationalCode,
                    DriverId = selectedLicense.DriverId,
                    UTCMSTrackingCode = selectedLicense.UTCMSTrackingCode,
                    Customize = SystemSettings.Customize.ToString(),
                    FileAttachments = file
                };

                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);
            }
            catch (Exception ex)
            {
                // Only the exception message reaches the caller; the result carries no data.
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
    }
}
