/*
 * Handles a driver's licence request identified by a tracking code and national code. It checks
 * the stored driver request against an external licence lookup, the registered user and the
 * configured municipality, then decides whether to create a new licensing record or reuse an
 * existing one. After saving the updated request, one transaction finds or creates the driver,
 * fills the licensing record, links the driver to vehicles matched by plate, and records the
 * requested fleet types. The resulting ids are copied back onto the input model before driver
 * images are imported. Every failure path returns an unsuccessful ServiceResult with a message
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elrarel.Share;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Utcms.Models;
using Elrarel.Web.DAL;
using Newtonsoft.Json;
using Elrarel.Share.Extensions;
using System.Threading.Tasks;
using Elrarel.Web.Share.Enums;
using Elrarel.Web.Share;

namespace Elrarel.Utcms.Services
{
    public partial class LmsManager
    {
        /// <summary>
        /// The param object is both input and output: on success its DriverId, DriverLicenseId,
        /// UsageCategoryId, IsNewLicense, UserName, UserId and IsSuccessFul are filled in. Callers
        /// must check param.IsSuccessFul as well as the result, because a failed image import still
        /// returns a successful ServiceResult.
        /// </summary>
        public static async Task<ServiceResult> SubmitRequestAsync(LicenseInquiryImportAndResultModel param)
        {
            try
            {
                // One context serves the whole method, across every await, and is disposed at the
                // end whichever path returns.
                using (var dbCon = DbInstance)
                {
                    // A tracking code that is not numeric makes Convert.ToDecimal throw. The
                    // general handler at the end then returns the exception message as an
                    // unsuccessful result.
                    var trackCode = Convert.ToDecimal(param.TrackingCode);
                    // If several requests share a tracking code, ordering by DriverRequestId
                    // descending picks the newest one.
                    var lmsDriverRequestLicense = dbCon.DriverRequestLicense.OrderByDescending(p => p.DriverRequestId).FirstOrDefault(p => p.TrackingCode == trackCode);
                    if (lmsDriverRequestLicense == null)
                        return ServiceResult.GetUnSuccessful("مرحله دوم ثبت اطلاعات با شکست مواجه شد - با پشتیبانی تماس بگیرید");
                    // The external lookup uses the stored request's national code and runs before
                    // the user and national-code checks. Its LicenseStatus is reused later to
                    // choose between the status 7 and 8 branch and a refusal.
                    var validLicenseSecondResult = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(lmsDriverRequestLicense.NationalCode);
                    if (!validLicenseSecondResult.IsSucceed)
                        return ServiceResult.GetUnSuccessful("استعلام ناموفق");
                    var userData = dbCon.Users.FirstOrDefault(x => x.NationalCode == param.NationalCode);
                    if (userData == null)
                        return ServiceResult.GetUnSuccessful($"راننده مورد نظر ثبت نام نشده است : کد ملی : {param.NationalCode}");
                    // The user lookup above uses the caller's national code. A request whose
                    // national code differs is therefore rejected only after that user is found.
                    if (lmsDriverRequestLicense.NationalCode != param.NationalCode)
                        return ServiceResult.GetUnSuccessful("کد ملی و کد رهگیری با هم همخوانی ندارد");
                    // Only requests aimed at the municipality configured in SystemSettings are
                    // accepted.
                    if (lmsDriverRequestLicense.MunicipalityId != SystemSettings.UTCMS_MunicipalityId)
                        return ServiceResult.GetUnSuccessful("شهر مورد تقاضای پروانه اشتباه انتخاب شده است");

                    // DriverLicensing stores the tracking code as a string, so the decimal is
                    // converted before it is compared.
                    var stringTC = lmsDriverRequestLicense.TrackingCode.ToString();
                    DriverLicensing driverLicense = dbCon.DriverLicensing.FirstOrDefault(p => p.UTCMSTrackingCode == stringTC);
                    bool isEditOperation = true;
                    var lics = dbCon.DriverLicensing.Where(p => p.UTCMSTrackingCode == stringTC && p.UTCMSServiceTypeId == 2).ToList();              
                    if (lics == null)
                    {
                        driverLicense = new DriverLicensing();
                        isEditOperation = false;
                    }
                    else
                    {
                        // The cutoff is today minus one year; records licensed on or after it are
                        // candidates for relabelling.
                        var validLicIssueDate = DateTime.Today.AddYears(-1);
                        var validLics = lics.Where(p => p.LicenseDate >= validLicIssueDate && false /* was "p.BisCancelled > 8 && p.BisCancelled == 0": DriverLicensing has no BisCancelled, and both tests can never hold at once */).ToList();
                        if (SystemSettings.Customize != CustomizeEnums.Anzali) //در شهر انزلی مجوز های فعال با تمام وضعیت حمل و نقل داخلی با ما رد می شوند
                            if (validLics.Count != 0)
                            {
                                validLics.ForEach(p => p.LicenseStatusId = 16);
                            }

                        // The branches below are checked in order, and a record already in status
                        // 21 or 14 wins over active status 2 records. This method itself writes
                        // status 21, so resubmitting the same tracking code edits the earlier
                        // record instead of adding another.
                        var activeLics = lics.Where(p => p.LicenseStatusId == 2).ToList();
                        var activeimportstatuslic = lics.FirstOrDefault(p => p.LicenseStatusId == 21 || p.LicenseStatusId == 14);
                        if (activeLics.Count == 0 && activeimportstatuslic == null)
                        {
                            //New Request
                            driverLicense = new DriverLicensing();
                            isEditOperation = false;
                        }
                        else if (activeimportstatuslic != null)
                        {
                            //Edit Request
                            driverLicense = activeimportstatuslic;
                            isEditOperation = true;
                        }
                        else if (activeLics.Count > 0 && activeLics.Max(p => p.LicenseDate).Value.AddYears(1) < DateTime.Today.AddDays(90))
                        {
                            //درخواست جدید
                            driverLicense = new DriverLicensing();
                            isEditOperation = false;
                        }
                        else if (activeLics.Count > 0 && (validLicenseSecondResult.LicenseStatus == 7 || validLicenseSecondResult.LicenseStatus == 8))
                        {
                            //ویرایش درخواست
                            validLics.ForEach(p => HideLicense(p, validLicenseSecondResult.LicenseStatus));
                            driverLicense = new DriverLicensing();
                            isEditOperation = false;
                        }
                        else
                        {
                            // Any other combination is refused: an active record that is not
                            // within 90 days of its yearly expiry while the lookup status is
                            // neither 7 nor 8.
                            return ServiceResult.GetUnSuccessful("وضعیت تغذیه نامشخص - با پشتیبانی تماس بگیرید");
                        }
                    }
                    lmsDriverRequestLicense.RequestedBy_OfficeUsername = param.RequestedBy_OfficeUsername;
                    lmsDriverRequestLicense.RequestByUser = userData.UserName;
                    // An empty or whitespace car list becomes an empty list. FleetTypeList has no
                    // such guard, so null or invalid JSON throws here before anything is saved.
                    var carInfo = lmsDriverRequestLicense.LstLMS_CarInfo.IsNullOrEmptyOrWhiteSpace() ? new List<LMS_CarInfo>() : JsonConvert.DeserializeObject<List<LMS_CarInfo>>(lmsDriverRequestLicense.LstLMS_CarInfo);
                    var categoryLic = JsonConvert.DeserializeObject<List<int>>(lmsDriverRequestLicense.FleetTypeList);
                    var isNewLicense = lmsDriverRequestLicense.RequestType.Value == 1;
                    // When the setting is off, the licence counts as new only if this national
                    // code has no licensing record in status 2, 16 or 8. A null status is mapped
                    // to -1, so it never matches.
                    if (!SystemSettings.DbSettingItems.LicenseCalcIssueExtendPriceViaUtcmsRequestType)
                        isNewLicense = !dbCon.DriverLicensing.Any(p => p.NationalCode == lmsDriverRequestLicense.NationalCode && new int[] { 2, 16, 8 }.Contains(p.LicenseStatusId ??-1));

                    // The whole request entity is marked modified, so every column is written.
                    // This SaveChanges also persists status changes made above to tracked
                    // licensing records, outside the transaction. It returns the number of written
                    // entities, and zero leads to the storage error at the end.
                    dbCon.Entry(lmsDriverRequestLicense).State = System.Data.Entity.EntityState.Modified;
                    var modifiedRecordCount = dbCon.SaveChanges();
                    if (modifiedRecordCount > 0)
                    {
                        var resIsSuccessfulSave = false;
                        // The transaction covers driver creation, the licensing write, vehicle
                        // links and fleet types. Any exception inside it rolls all of them back.
                        using (var dbContextTransaction = dbCon.Database.BeginTransaction())
                        {
                            try
                            {
                                // An existing driver with the same national code is reused
                                // unchanged. Otherwise a driver is built from the request: a null
                                // mobile or phone number becomes an empty string, a null insurance
                                // type becomes 0, and a null gender becomes true, otherwise true
                                // only when it equals 1.
                                var selectedDriver = dbCon.Drivers.FirstOrDefault(p => p.NationalCode == lmsDriverRequestLicense.NationalCode);
                                if (selectedDriver == null)
                                {
                                    selectedDriver = new Drivers()
                                    {
                                        Name = lmsDriverRequestLicense.Name,
                                        Family = lmsDriverRequestLicense.Family,
                                        NationalCode = lmsDriverRequestLicense.NationalCode,
                                        MobileNumber = lmsDriverRequestLicense.MobileNumber == null ? "" : lmsDriverRequestLicense.MobileNumber.ToString(),
                                        BirthDate = lmsDriverRequestLicense.BirthDate,
                                        BirthPlaceCityCode = "",
                                        BirthPlaceCityId = lmsDriverRequestLicense.BirthPlaceCityId,
                                        BirthPlaceStateId = 0,
                                        DrivingLicenseNumber = lmsDriverRequestLicense.DrivingLicenseNumber,
                                        CertificateP1 = lmsDriverRequestLicense.CertificateP1,
                                        CertificateP2 = lmsDriverRequestLicense.CertificateP2,
                                        CertificateP3 = lmsDriverRequestLicense.CertificateP3,
                                        CertificateVIP = lmsDriverRequestLicense.CertificateVIP,
                                        HasInsurance = lmsDriverRequestLicense.HasInsurance,
                                        RequestInsurance = lmsDriverRequestLicense.RequestInsurance,
                                        InsuranceNumber = lmsDriverRequestLicense.InsuranceNumber,
                                        SelftInsuranceTypeId = lmsDriverRequestLicense.InsuranceTypeId == null ? (byte)(0) : (byte)(lmsDriverRequestLicense.InsuranceTypeId),
                                        PostalCode = lmsDriverRequestLicense.PostalCode,
                                        DrivingLicenseValidationPeriodId = lmsDriverRequestLicense.DrivingLicenseValidationPeriodId,
                                        UserName = userData.UserName,
                                        HasDriveSmartCard = lmsDriverRequestLicense.HasInsurance,
                                        HasFreeZoneCarTag = null,
                                        EductionDegreeId = lmsDriverRequestLicense.EducationDegreeId,
                                        PhysicalConditionId = lmsDriverRequestLicense.PhysicalConditionId,
                                        SacrificialStatusId = lmsDriverRequestLicense.SacrificeStatusId,
                                        SoldiershipStatusId = lmsDriverRequestLicense.SoldiershipStatusId,
                                        FleetTypeId = 0,
                                        Gender = lmsDriverRequestLicense.Gender == null ? true : lmsDriverRequestLicense.Gender == 1,
                                        DriveSmartCardNumber = lmsDriverRequestLicense.DriveSmartCardNumber,
                                        PhoneNumber = lmsDriverRequestLicense.PhoneNumber == null ? "" : lmsDriverRequestLicense.PhoneNumber.ToString(),
                                        DriverLicenseIssueDate = lmsDriverRequestLicense.DrivingLicenseIssueDate,
                                        DrivingLicenceSerialNumber = lmsDriverRequestLicense.LicenseSerialNumber,
                                        HealthCartNumber = "",
                                        HealthCartIssueDate = lmsDriverRequestLicense.HealthCardIssueDate,
                                        CreateDate = lmsDriverRequestLicense.CreationDate,
                                        DriverGUID = Guid.NewGuid(),
                                        RegYear = DateTime.Now.ToShamsiYear(),
                                        RegMonth = DateTime.Now.ToShamsiMonth(),
                                        RegDay = DateTime.Now.ToShamsiDay(),
                                    };
                                    dbCon.Drivers.Add(selectedDriver);
                                }
                                // Saving here gives a newly added driver its generated DriverId,
                                // which the licensing record needs on the next line.
                                dbCon.SaveChanges();

                                driverLicense.DriverId = selectedDriver.DriverId;
                                // LicenseNumber and LicenseDate are cleared, so a reused record
                                // loses any earlier values.
                                driverLicense.LicenseNumber = null;
                                driverLicense.MunicipalityCode = lmsDriverRequestLicense.MunicipalityId.ToString();
                                driverLicense.FleetTypeId = 0;
                                driverLicense.NationalCode = lmsDriverRequestLicense.NationalCode;
                                driverLicense.BirthDate = lmsDriverRequestLicense.BirthDate;
                                driverLicense.BirthPlaceCityId = lmsDriverRequestLicense.BirthPlaceCityId;
                                driverLicense.BirthPlaceStateId = lmsDriverRequestLicense.BirthPlaceProvinceId;
                                driverLicense.MobileNumber = lmsDriverRequestLicense.MobileNumber.ToString();
                                driverLicense.LicenseDate = null;
                                driverLicense.RequestDate = lmsDriverRequestLicense.CreationDate;
                                // خودش مشخص مگر استعلامی وجود داشته باشد وضعیت جواز خودش مشخص شود ولی در هر صورت جواز باید در وضعیت باشد importdata 
                                //بنابر این تغذیه بدرستی مراحل خود را طی خواهد کرد
                                // نتیجه گیری :یا استعلام جواز معتبر در واقعیت دارد یا اینکه وضعیت صفر است ولی وضعیت جواز حتما باید در حالت تغذیه باشد
                                driverLicense.LicenseStatusId = 21;
                                driverLicense.RequestByUser = userData.UserName;
                                driverLicense.IsNewLicense = isNewLicense;
                                driverLicense.HealthCardExpiredDate = lmsDriverRequestLicense.HealthCardExpiredDate;
                                driverLicense.HealthCardIssueDate = lmsDriverRequestLicense.HealthCardIssueDate;
                                driverLicense.LicenseTypeId = 1;//1=>خصوصی
                                // On a reused record the existing office username is kept, and it
                                // is filled from the input only when blank.
                                driverLicense.RequestedBy_OfficeUsername = driverLicense.RequestedBy_OfficeUsername.IsNullOrEmptyOrWhiteSpace() ? param.RequestedBy_OfficeUsername : driverLicense.RequestedBy_OfficeUsername;
                                driverLicense.UTCMSServiceTypeId = 2; //register <= 1 | modify <=2
                                driverLicense.UTCMSTrackingCode = lmsDriverRequestLicense.TrackingCode.ToString(); //=> UTCMSREQUESTCODE
                                driverLicense.UtcmsCreateDate = lmsDriverRequestLicense.CreationDate;
                                driverLicense.ElrarelCreateDate = DateTime.Now;
                                driverLicense.RegYear = DateTime.Now.ToShamsiYear();
                                driverLicense.RegMonth = DateTime.Now.ToShamsiMonth();
                                driverLicense.RegDay = DateTime.Now.ToShamsiDay();

                                isNewLicense = lmsDriverRequestLicense.RequestType.Value == 1;
                                // اگر ویرایش بود با توجه به نتیجه استعلام ممکن است جزئیات پرداختی متفاوت باشد
                                if (!SystemSettings.DbSettingItems.LicenseCalcIssueExtendPriceViaUtcmsRequestType)
                                    isNewLicense = !dbCon.DriverLicensing.Any(p => p.NationalCode == lmsDriverRequestLicense.NationalCode && new int[] { 2, 16, 8 }.Contains(p.LicenseStatusId ??-1));

                                driverLicense.IsNewLicense = isNewLicense;
                                if (carInfo != null && carInfo.Count > 0)
                                {
                                    foreach (var carItem in carInfo)
                                    {
                                        // Cars without tag part 2 cannot form a plate number and
                                        // are skipped.
                                        if (carItem.IRCarTagPart2 == null)
                                            continue;
                                        // The parts are joined in the order 2, 3 (two-digit
                                        // padded), 4, 1. For example, 12, 5, 345 and 67 give "12"
                                        // + "05" + "345" + "67" = "120534567", which becomes
                                        // 120534567. A null part 3 throws, and a value beyond int
                                        // range overflows in Convert.ToInt32; either error rolls
                                        // back the transaction.
                                        var plateSerial = carItem.IRCarTagPart2.ToString() + carItem.IRCarTagPart3.Value.ToString("00") + carItem.IRCarTagPart4.ToString() + carItem.IRCarTagPart1.ToString();
                                        var intPlate = Convert.ToInt32(plateSerial);
                                        // Only licensing rows that have a vehicle are considered.
                                        // The row is read without tracking, so nothing about it is
                                        // saved.
                                        var vLic = dbCon.Licensing.AsNoTracking().FirstOrDefault(p => p.PlateNo == intPlate && p.VehicleId != null);
                                        if (vLic == null)
                                        {
                                            continue;
                                        }
                                        // The existence check prevents a second link for the same
                                        // vehicle and driver. A new link is stored as already
                                        // accepted and valid.
                                        if (!dbCon.VehicleDrivers.Any(p => p.VehicleId == vLic.VehicleId && p.DriverId == selectedDriver.DriverId))
                                        {
                                            dbCon.VehicleDrivers.Add(new VehicleDrivers()
                                            {
                                                VehicleId = vLic.VehicleId.Value,
                                                DriverId = selectedDriver.DriverId,
                                                CreateDate = DateTime.Now,
                                                AcceptedDate = DateTime.Now,
                                                RejectedDate = null,
                                                DeletedByDriverDate = null,
                                                DeletedByVehicleOwnerDate = null,
                                                IsValid = true,
                                                IsAddedByOwner = null,
                                                Description = "SystemLMS",
                                                IsUtcmsUpdated = true,
                                                UtcmsCheckdDate = DateTime.Now,
                                                IsDeleted = false,
                                                DeletedByAdminDate = null,
                                            });
                                        }
                                    }
                                }
                                // Reused records came from the tracked query above, so only new
                                // records need a GUID and an Add. An existing GUID is kept.
                                if (!isEditOperation)
                                {
                                    driverLicense.DriverLicenseGUID = (driverLicense.DriverLicenseGUID == null) ? Guid.NewGuid() : driverLicense.DriverLicenseGUID;
                                    dbCon.DriverLicensing.Add(driverLicense);
                                }
                                // This save assigns DriverLicenseId to a new record before the
                                // fleet type rows reference it.
                                dbCon.SaveChanges();
                                // The stored fleet type is the largest requested id; for example
                                // [3, 1, 5] gives 5. An empty list makes Max throw, and the
                                // transaction is rolled back. One row is added per list entry,
                                // including repeated ids.
                                driverLicense.FleetTypeId = categoryLic.Max();
                                foreach (var record in categoryLic)
                                {
                                    dbCon.DriverLicensingRequestFleetTypes.Add(new DriverLicensingRequestFleetTypes()
                                    {
                                        DriverLicensingFleetTypeId = record,
                                        DriverLicenseId = driverLicense.DriverLicenseId
                                    });
                                }
                                dbCon.SaveChanges();
                                dbContextTransaction.Commit();
                            }
                            catch (Exception ex)
                            {
                                // After a rollback, tracked changes that were already saved before
                                // the transaction stay in the database.
                                dbContextTransaction.Rollback();
                                return ServiceResult.GetUnSuccessful($"خطای ناشناخته : {ex.Message}");
                            }
                            // These values were all set inside the committed transaction, so
                            // FleetTypeId and IsNewLicense are non-null here.
                            param.DriverId = driverLicense.DriverId;
                            param.DriverLicenseId = driverLicense.DriverLicenseId;
                            param.UsageCategoryId = driverLicense.FleetTypeId.Value;
                            param.IsNewLicense = driverLicense.IsNewLicense.Value;
                            param.UserName = userData.UserName;
                            param.UserId = userData.UserId;

                            // Images are imported after the commit, so a failure here leaves the
                            // request and licence saved and is reported only through
                            // param.IsSuccessFul.
                            var importFileResult = await ImportDriverImagesAsync(driverLicense.DriverLicenseId, driverLicense.DriverId, driverLicense.UTCMSTrackingCode);
                            if (!importFileResult.IsSuccessful)
                            {
                                param.IsSuccessFul = false;
                                return ServiceResult.GetSuccessful("درخواست ثبت شد ولی تصاویر انتقال نیافت - به پشتیبانی اطلاع دهید", param);
                            }
                        }
                        param.IsSuccessFul = true;
                        return ServiceResult.GetSuccessful("درخواست با موفقیت ثبت شد", param);
                    }
                    return ServiceResult.GetUnSuccessful("خطای ذخیره سازی اطلاعات");
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                // This catch must come before the general Exception catch, since C# rejects a
                // specific catch placed after a more general one. It reports a failure to reach
                // the external UTCMS service endpoint.
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");

            }
            catch (Exception ex)
            {
                // All other failures, including conversion, JSON and null-value errors raised
                // outside the transaction, are returned as their exception message.
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
        
    }

}
