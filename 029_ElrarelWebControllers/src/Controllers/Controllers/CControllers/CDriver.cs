/*
 * Marks a driver licensing record with status 3, and builds an anonymous print payload for a
 * licensing record whose status is 2. Both methods take a database context from DbInstance and
 * report problems through their return value instead of throwing. The status change returns a
 * ServiceResult, while the print method returns null when it finds nothing or fails.
 */
using Elrarel.Customize.Ralmera;
using Elrarel.Customize.Zenritor;
using Elrarel.FileManager.Services;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.ProxyServices.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Share.Security;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;

namespace Elrarel.Web.Controllers.CControllers
{
    public partial class CDriver
    {
        public static async Task<ServiceResult> DeletedStatusAsync(int driverLicensingId)
        {
            var db = DbInstance;

            DriverLicensing driverLicense = await db.DriverLicensing.Where(x => x.DriverLicenseId == driverLicensingId).FirstOrDefaultAsync();
            // A missing record returns a failure before anything is written.
            if (driverLicense == null)
            {
                return ServiceResult.GetUnSuccessful("مورد یافت نشد");
            }
            try
            {
                driverLicense.LicenseStatusId = 3;
                // Marking the entry Modified makes SaveChangesAsync write the updated status.
                db.Entry(driverLicense).State = EntityState.Modified;
                // SaveChangesAsync returns the number of rows written, and Convert.ToBoolean
                // treats any nonzero count as success, so zero rows takes the retry-message
                // branch.
                if (Convert.ToBoolean(await db.SaveChangesAsync()))
                {
                    return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد ");
                }
                else
                {
                    return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد لطفا مجددا اقدام کنید");
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed without logging, unlike in the print method.
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
            }
        }

        public static async Task<object> GetDriverLicensingPrintAsync(int driverLicenseId)
        {
            var db = DbInstance;
            try
            {
                // A record with any other status yields null, just like an unknown id.
                var driverLicensing = await db.DriverLicensing.FirstOrDefaultAsync(p => p.DriverLicenseId == driverLicenseId && p.LicenseStatusId == 2);
                if (driverLicensing == null)
                    return null;
                // If no driver matches, reading driver's certificate flags below throws, and the
                // catch returns null.
                var driver = await db.Drivers.FirstOrDefaultAsync(p => p.DriverId == driverLicensing.DriverId);
                // This attachment is filtered by SystemSettings.VersionId rather than by the
                // driver, so every driver gets the same one.
                var LicenseImage = db.FileAttachments.FirstOrDefault(x => x.FnId == SystemSettings.VersionId && x.FileAttachmentTypeId == (int)SystemDefFileAttachmentTypes.LicenseImage);
                var DriverImage = db.FileAttachments.FirstOrDefault(x => x.FnId == driverLicensing.DriverId && x.FileAttachmentTypeId == (int)SystemDefFileAttachmentTypes.DriverPhoto);

                return new
                {
                    PermitNumber = driverLicensing.LicenseNumber,
                    PermitLevel = driver.CertificateP1.GetValueOrDefault() ? "پایه 1" : driver.CertificateP2.GetValueOrDefault() ? "پایه 2" : driver.CertificateP3.GetValueOrDefault() ? "پایه 3" : driver.CertificateVIP.GetValueOrDefault() ? "پایه ویژه" : "",
                    Range = driverLicensing.LicenseDate.Value.AddYears(1).ToShamsiShortDateString(),
                    FullName = driver.Name + " " + driver.Family,
                    NationalCode = driverLicensing.NationalCode,
                    DriverId = driverLicensing.DriverId,
                    LicenseImage = LicenseImage,
                    DriverImage = DriverImage
                };
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                // Callers cannot tell a failure from a record that was not found.
                return null;
            }
        }
    }
}
