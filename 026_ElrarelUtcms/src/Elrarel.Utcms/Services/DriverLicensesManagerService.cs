/*
 * Imports a driver license, looked up by tracking code through LmsManager, into
 * UtcmsImportedDriverLicenses. Only the first record returned is used, and it is stored only when
 * no row with its DriverLicenseId exists yet. Every failure comes back as an unsuccessful
 * ServiceResult rather than an exception.
 */
using Elrarel.Models.ServiceManager;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Utcms.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Utcms.Services
{
    public class DriverLicensesManagerService
    {
        #region DriverLicenses

        public static async Task<ServiceResult> ImportDriverLicenseByTrackingCodeAsync(string trackingCode, ServiceManagerLogModel logParam = null)
        {
            #region Busines Logic

            try
            {
                using (ElrarelEntities db = new ElrarelEntities())
                {
                    // Text that does not parse as a number makes Convert.ToDecimal throw here,
                    // before any lookup, and the catch below turns that into a failed result.
                    var trackingCodeDecimal = Convert.ToDecimal(trackingCode);

                    var lst = await LmsManager.GetDriverLicenseByTrackingCodeAsync(trackingCode).ConfigureAwait(false);
                    // An empty lookup ends the call before the database is touched.
                    if (lst.Count == 0)
                    {
                        //Error {درخواستی با این شماره پیگیری یافت نشد.}
                        return ServiceResult.GetUnSuccessful("درخواستی با این شماره پیگیری یافت نشد.");
                    }

                    // Any further records in the list are ignored.
                    var selectedServiceLicense = lst[0];

                    // Despite its name, this holds a bool. Checking for an existing
                    // DriverLicenseId keeps repeated imports of the same tracking code from adding
                    // duplicate rows.
                    var licensesCount = await db.UtcmsImportedDriverLicenses.AnyAsync(p => p.DriverLicenseId == selectedServiceLicense.DriverLicenseId).ConfigureAwait(false);
                    if (!licensesCount)
                    {
                        // The service record is mapped onto a new entity of the table's type, so
                        // it can be added to the context.
                        var selectedImport = selectedServiceLicense.MapAndClone<UtcmsImportedDriverLicenses>();
                        db.UtcmsImportedDriverLicenses.Add(selectedImport);
                        await db.SaveChangesAsync().ConfigureAwait(false);
                    }

                    // Success is reported both when a row was added and when the license was
                    // already imported.
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                }
            }
            catch (Exception ex)
            {
                // ToString includes the inner exceptions and stack trace, so the returned message
                // carries all of that detail.
                string fullError = ex.ToString();
                return ServiceResult.GetUnSuccessful($"An error occurred while updating the entries. Details: {fullError}");
            }

            #endregion


        }
        public static async Task<ServiceResult> ImportVehicleLicenseByPlateNoAsync(int plateNo, ServiceManagerLogModel logParam = null)
        {
            #region Busines Logic

            return null;

            #endregion
        }
        #endregion
    }
}
