/*
 * Pulls driver-license requests from the LMS web service for a date range or tracking code, then
 * stores in DriverLicensing each request whose Code is not already there. For each new request it
 * updates any matching finalized LMS_DriverRequestBM row, runs GetLicenseInquiry, and calls
 * DriverSyncAccount with either the LMS fields or the inquiry's data. GetLmsRequest wraps the
 * service call and turns exceptions into a failed result, which SyncLmsDriverRequest checks before
 * touching the database. One ElrarelEntities context serves the whole run, so row updates and
 * inserts are committed by the per-driver and final SaveChangesAsync calls.
 */
using System;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Enums;
using System.Threading.Tasks;
using System.Linq;
using Elrarel.Share;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Elrarel.Utcms.Models;
using System.Data.Entity;
using Elrarel.Utcms.ManageRequestService;
using System.Data.Entity.Core;

namespace Elrarel.Utcms.Services
{
    public partial class LmsManager
    {
        /// <summary>
        /// Returns a ServiceResult whose Entity is the list of import results for newly stored
        /// drivers, and whose MessageText reports the counters gathered in the loop.
        /// </summary>
        public async Task<ServiceResult> SyncLmsDriverRequest(DateTime? fromDate, DateTime? toDate, string trackingCode, bool updateDeriverLicensing)
        {
            // Gets one entry per driver whose insert actually wrote rows.
            var imprortResult = new List<ImportResultModel>();
            using (var db = new ElrarelEntities())
            {
                var result = await GetLmsRequest(fromDate, toDate, trackingCode);
                // Any value other than 1 is treated as failure, and the method returns before any
                // database change; Success stays at its default in that result.
                if (result.success != 1)
                {
                    return new ServiceResult()
                    {
                        MessageText = "عملیات بازگردانی با خطا مواجه گردید",
                        Exception = result.MessageText
                    };
                }
                // Counters used only to build the summary message; countNotChangeByLicenseStatus
                // is reported as it stands.
                var countublehoreLicenseExist = 0;
                var countNotChangeByLicenseStatus = 0;
                var countSuccessDriver = 0;

                // Deferred projection over the service entities, reused by the query below and by
                // Except.
                var entities = result.Entities.Select(c => c.Code);
                // The in-memory code list is sent to the database as a Contains filter, so only
                // codes already stored come back.
                var currentDriver = await db.DriverLicensing.Where(c => entities.Contains(c.Code)).Select(c => c.Code).ToListAsync();
                // Except yields distinct codes, but the Where below keeps every entity carrying
                // them. Example: response codes A, B, B, C with A stored gives exceptCode B, C,
                // and exceptList holds both B entries and C.
                var exceptCode = entities.Except(currentDriver);
                var exceptList = result.Entities.Where(c=> exceptCode.Contains(c.Code)).ToList();

                foreach (var driver in exceptList)
                {
                    driver.IsLmsData = true;

                    // A null licence number becomes an empty string for the lookup, so it matches
                    // only rows whose LicenceNo is empty.
                    var licenseNo = driver.LicenceNo?.Trim() ?? "";

                    // Looks for a request with the same licence in status 33 with FinalResult 1;
                    // only the first match is changed.
                    var driverRequestbyLicense = await db.LMS_DriverRequestBM.FirstOrDefaultAsync(c => c.LicenceNo == licenseNo && c.Status == 33 && c.FinalResult == 1);
                    if (driverRequestbyLicense != null)
                    {
                        // These changes are only tracked here and reach the database with the next
                        // SaveChangesAsync, even if this driver is later skipped.
                        driverRequestbyLicense.StatusM = 5;
                        driverRequestbyLicense.StatusDate = DateTime.Now.ServerMiladi();
                        driverRequestbyLicense.STATUSDESC = "پردازش نهایی شده";
                        driverRequestbyLicense.IsLmsData = true;
                        driverRequestbyLicense.ModifiedDateTime = DateTime.UtcNow;
                        countublehoreLicenseExist++;
                    }

                    var gender = Utility.ConvertNationNumberToGender(driver.LicenceNo);

                    var licenseInquiryResult = await GetLicenseInquiry(driver.LicenceNo.Trim(), driver.BornDate.ToString());
                    ImportResultModel driverImportResult = null;

                    // A null inquiry skips the insert for this driver, but the tracked update
                    // above is still saved by a later SaveChangesAsync.
                    if (licenseInquiryResult == null) continue;
                    // For these two codes the account is synced from the LMS fields alone; the SEX
                    // literal maps to 2 and any other value to 1.
                    if (licenseInquiryResult.Response.Body.Code == LicenseInquiryCodeEnum.LicenseNotFound || licenseInquiryResult.Response.Body.Code == LicenseInquiryCodeEnum.OutOfLimitExcut)
                    {
                        driverImportResult = await DriverSyncAccount(
                            driver.NationalCode,
                            driver.FName,
                            driver.LName,
                            driver.FatherName,
                            Utility.DateTimeToPersianString(driver.BornDate.ServerMiladi()),
                            driver.Address,
                            driver.PlaceOfBorn,
                            driver.SEX == "زن" ? 2 : 1,
                            driver.AvatarURL,
                            driver.Mobile,
                            driver.PostalCode,
                            driver.Telephone);
                    }

                    Users user = null;
                    // On success the inquiry's fields win, and each LMS field is used only where
                    // the inquiry value is null.
                    if (licenseInquiryResult.Response.Body.Code == LicenseInquiryCodeEnum.Sucess)
                    {
                        countSuccessDriver++;
                        var firstName = licenseInquiryResult.Response.Body.DriverInfo.FirstName;
                        var lastName = licenseInquiryResult.Response.Body.DriverInfo.LastName;
                        var fatherName = licenseInquiryResult.Response.Body.DriverInfo.FatherName;
                        var birthDate = licenseInquiryResult.Response.Body.DriverInfo.BirthDate;
                        var address = licenseInquiryResult.Response.Body.DriverInfo.Address;
                        var birthCityCode = licenseInquiryResult.Response.Body.DriverInfo.BirthCityCode;
                        var avatar = licenseInquiryResult.Response.Body.DriverInfo.Image;
                        // Gender here comes from the licence number through
                        // ConvertNationNumberToGender, not from the LMS SEX field: Male gives 1,
                        // anything else 2.
                        var gendDataApi = gender is Gender.Male ? 1 : 2;
                       
                        // When the inquiry returns an image it is written to disk under a name
                        // built from the national code and that URL is passed; otherwise the LMS
                        // avatar URL is used.
                        driverImportResult = await DriverSyncAccount(
                            driver.NationalCode,
                            firstName ?? driver.FName,
                            lastName ?? driver.LName,
                            fatherName ?? driver.FatherName,
                            birthDate ?? Utility.DateTimeToPersianString(driver.BornDate.ServerMiladi()),
                            address ?? driver.Address,
                            birthCityCode ?? driver.PlaceOfBorn,
                            gendDataApi,
                            avatar == null ? driver.AvatarURL : Utility.SaveFileToDiskAndRetriveUrl(avatar, $"driver-{driver.NationalCode}", false),
                            driver.Mobile,
                            driver.PostalCode,
                            driver.Telephone
                        );
                    }

                    var exceptDriver = new DriverLicensing();
                    exceptDriver.Code = driver.Code;
                    exceptDriver.CreatedDateTime = DateTime.UtcNow;
                    exceptDriver.CityId = driver.cityexamination;
                    exceptDriver.NationalCode = driver.NationalCode;
                    exceptDriver.FName = driver.FName;
                    exceptDriver.LName = driver.LName;
                    exceptDriver.FatherName = driver.FatherName;
                    exceptDriver.BornDate = driver.BornDate;
                    exceptDriver.Address = driver.Address;
                    exceptDriver.PlaceOfBorn = driver.PlaceOfBorn;
                    exceptDriver.SEX = driver.SEX;
                    exceptDriver.AvatarURL = driver.AvatarURL;
                    exceptDriver.Mobile = driver.Mobile;
                    exceptDriver.PostalCode = driver.PostalCode;
                    exceptDriver.Telephone = driver.Telephone;
                    exceptDriver.CustomerType = driver.CustomerType;
                    exceptDriver.DateRequestInSystem = driver.DateRequestInSystem;
                    exceptDriver.ExtensionType = driver.ExtensionType;
                    exceptDriver.IsHighAccident = driver.IsHighAccident;
                    exceptDriver.LicenceNo = driver.LicenceNo;
                    exceptDriver.LicenceType = driver.LicenceType;
                    exceptDriver.LicenseDate = driver.LicenseDate;
                    exceptDriver.OffenseStateDate = driver.OffenseStateDate;
                    exceptDriver.OffenseStateTitle = driver.OffenseStateTitle;
                    exceptDriver.PassMessage = driver.PassMessage;
                    exceptDriver.PolicYear = driver.PolicYear;
                    exceptDriver.SendMSGOffenseExtension = driver.SendMSGOffenseExtension;
                    exceptDriver.StatusD = driver.StatusD;
                    exceptDriver.StatusMessage = driver.StatusMessage;
                    // SyncDate is nullable on the LMS entity and is converted only when present;
                    // cityexamination fills both CityId and CityExamination.
                    exceptDriver.SyncDate = driver.SyncDate?.ToDateTime();
                    exceptDriver.TrackingId = driver.TrackingId;
                    exceptDriver.IsGedMandatory = driver.IsGedMandatory;
                    exceptDriver.CityExamination = driver.cityexamination;
                    exceptDriver.CustomerId = driver.customerid;
                    exceptDriver.DriverId = driver.driverid;
                    exceptDriver.RegionExamination = driver.regionexamination;
                    if (user != null)
                    {
                        exceptDriver.UserId = user.Id;
                    }



                    // The row added is a copy of the LMS entity itself, saved at once so each
                    // driver is committed on its own together with any pending request updates.
                    var copyLicensing = driver.Copy();
                    db.DriverLicensing.Add(copyLicensing);
                    var cho = await db.SaveChangesAsync();
                    // The import result is recorded only when rows were written; it can be null
                    // when the inquiry code matched neither branch above.
                    if (cho > 0)
                    {
                        imprortResult.Add(driverImportResult);
                    }
                }
                // Commits whatever is still tracked, such as request updates for a driver skipped
                // by the null-inquiry check after the last insert.
                await db.SaveChangesAsync();
                return new ServiceResult()
                {
                    Success = 1,
                    Entity = imprortResult,
                    MessageText = $"تعداد رکوردهای قابل بازگردانی جدید : {imprortResult.Count}    ./   تعداد رکوردهای با گواهینامه مشترک و ایجاد ماندگاری گواهینامه : {countublehoreLicenseExist} / تعداد رکوردنی که اسناد تغییری نکرده است: {countNotChangeByLicenseStatus} / تعداد رکوردهای با دد ملی نامعتبر  {countSuccessDriver}"
                };
            }

        }
        /// <summary>
        /// Calls the LMS service with an auth header built inline and turns any exception into a
        /// result with success 0 and the exception message, so callers only need to check success.
        /// </summary>
        private async Task<LMS_DriverRequestBMResult> GetLmsRequest(DateTime? fromDate, DateTime? toDate, string trackingCode)
        {
            try
            {
                var serviceClient = new LMS_DriverRequestBMService();
                // Dates are cut to their Date part, so time of day is dropped and null stays null
                // before the range is sent.
                var result = await serviceClient.LMS_DriverRequestBMAsync(new AuthHeaderLmsCenter
                {
                    _userName = "YOUR_USERNAME",
                    _domain = "utcms",
                    _domainName = "https://lms.example/service/LMS_DriverRequestBM.svc",
                    _password = "YOUR_PASSWORD"

                }, fromDate?.Date, toDate?.Date, trackingCode);



                return result;
            }
            catch (System.ServiceModel.EndpointNotFoundException exception)
            {
                // Unreachable endpoints produce the same failed result as the general catch below.
                return new LMS_DriverRequestBMResult()
                {
                    success = 0,
                    MessageText = exception.Message
                };
            }
            catch (Exception e)
            {
                return new LMS_DriverRequestBMResult()
                {
                    success = 0,
                    MessageText = e.Message
                };
            }

        }
    }
}
