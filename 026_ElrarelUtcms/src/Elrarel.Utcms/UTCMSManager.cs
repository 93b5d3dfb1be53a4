/*
 * Imports license requests from the UTCMS service into the local database, one tracking code or
 * one date range per call. Each returned request is matched to a local user, stored as a
 * VehicleRequestLicense row, and then turned into a Vehicles row and a Licensing row inside a
 * database transaction. Paid licenses then have their vehicle images imported. Every processed
 * request yields one ImportResultModel entry, and the whole list comes back in a successful
 * ServiceResult unless an exception escapes the per-item handling.
 */
namespace Elrarel.Utcms.Services
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Threading.Tasks;


    using Elrarel.Monitoring;
    using Elrarel.Share;
    using Elrarel.Share.Extensions;
    using Elrarel.Utcms.ManageRequestService;
    using Elrarel.Utcms.Models;
    using Elrarel.Web.DAL;
    using Elrarel.Web.Share;

    public partial class LmsManager
    {
        #region ImportOperations
        /// <summary>
        /// When trackingCode is given, the date range is ignored and only that request is fetched.
        /// Otherwise every request created between fromDate and toDate is fetched. With
        /// updateLicensing false, requests that already have a Licensing row are reported and
        /// skipped rather than overwritten. The result's payload is a list with one entry per
        /// request, carrying its tracking code, a done flag and an error code; per-item failures
        /// are recorded there instead of failing the call.
        /// </summary>
        public static async Task<ServiceResult> ImportNewLicenseListAsync(string trackingCode, DateTime? fromDate, DateTime? toDate, bool updateLicensing)
        {
            try
            {
                // A missing bound defaults to today, so calling with both dates null imports
                // today's requests only.
                if (fromDate == null)
                {
                    fromDate = DateTime.Now;
                }
                if (toDate == null)
                {
                    toDate = DateTime.Now;
                }
                // The extension helpers widen the range to whole days. Afterwards the end is
                // clamped to the current time, so the service is never asked for requests dated in
                // the future.
                fromDate = fromDate.ToStartTimeOfDate();
                toDate = toDate.ToEndTimeOfDate();
                if (toDate > DateTime.Now)
                {
                    toDate = DateTime.Now;
                }

                // Collects one result per request. Error paths add their own entry and continue,
                // and the final check in the loop adds the successful ones, so each processed item
                // appears exactly once.
                var resultList = new List<ImportResultModel>();
                // A single context instance is used for the whole import, so every SaveChanges
                // below writes all changes tracked so far, not just those of the current item.
                var db = DbInstance;

                var res = new LMS_RequestLicenseResult();
                // A non-numeric tracking code makes Convert.ToDecimal throw a FormatException. The
                // outer catch turns that into an unsuccessful result carrying the exception
                // message.
                if (!trackingCode.IsNullOrEmptyOrWhiteSpace())
                {
                    decimal decimalTrackingCode = Convert.ToDecimal(trackingCode);
                    // Only the first page of at most 300 requests is requested, both here and in
                    // the date-range call, so larger result sets are cut off at 300.
                    res = await client.GetRequestLicenseListAsync(
                   SystemSettings.UTCMS_UserName,
                        SystemSettings.UTCMS_Password,
                        startIndex: 0, pageSize: 300, startDate: null, endDate: null, status: null, type: null, trackingCode: decimalTrackingCode);

                }
                else if (fromDate != null)
                {
                    // fromDate was defaulted above and is never null here, so this branch runs
                    // whenever no tracking code was supplied.
                    res = await client.GetRequestLicenseListAsync(
                    SystemSettings.UTCMS_UserName,
                        SystemSettings.UTCMS_Password,
                        startIndex: 0, pageSize: 300, startDate: fromDate.Value, endDate: toDate.Value, status: null, type: null, trackingCode: null);
                }

                // An empty or missing list ends the call as unsuccessful with the message "No
                // Data". No local rows are touched.
                if (res.ObjList == null || res.ObjList.Count == 0)
                {
                    return ServiceResult.GetUnSuccessful("No Data", 0);
                }
                else
                {
                    foreach (var item in res.ObjList)
                    {
                        Users user = null;
                        // An ownership type of 1 matches the user by personal national code. Any
                        // other value matches the user's NationalId against the corporation code
                        // from the request.
                        if (item.rqsFleetOwnershipType == 1)
                        {
                            user = db.Users.FirstOrDefault(p => p.NationalCode == item.rqsNationalCode);
                        }
                        else
                        {
                            user = db.Users.FirstOrDefault(p => p.NationalId == item.rqsNationalCorporationCode);
                        }

                        // The Licensing table keeps the tracking code as a string, while
                        // VehicleRequestLicense keeps the raw numeric value, so both forms are
                        // used below.
                        var stringTC = item.rqsTrackingCode.ToString();
                        var res2 = new ImportResultModel()
                        {
                            TC = stringTC,
                            IsDone = true,
                            Err = 0
                        };
                        //---اگر قبلا مجوز و یا پیش مجوز صادر شده است باید عمل مورد نظر صورت گیرد
                        Licensing db_Licensing = db.Licensing.FirstOrDefault(p => p.UTCMSTrackingCode == stringTC && p.UTCMSServiceTypeId == 2);
                        // The flag name is inverted relative to its use. It stays true when an
                        // existing Licensing row was found and is set false only when a fresh one
                        // is created, which is the case that later needs Add.
                        var isNewLicense = true;

                        if (db_Licensing == null)
                        {
                            db_Licensing = new Licensing();
                            isNewLicense = false;
                        }
                        else
                        {
                            // Leaving an existing license alone produces an entry with IsDone
                            // false and the LmsRequestLicenseCurrentOnSystem code. Neither the
                            // request row nor the vehicle is written for that item.
                            if (updateLicensing == false)
                            {
                                //در صورتی که پیش مجوز قبلا به عنوان پروانه صادر شده باشد دیگر آپدیت نمیشود و رکورد مربوط به پیش مجوز ایمپورت خواهد شد
                                res2.Err = (int)Enums.ErrorManager.LmsRequestLicenseCurrentOnSystem;
                                res2.IsDone = false;
                                resultList.Add(res2);
                                continue;
                            }

                        }

                        // The request row is found by the numeric tracking code and reused if
                        // present. Its fields are then overwritten with the latest service data.
                        var db_VehicleRequestLicense = db.VehicleRequestLicense.FirstOrDefault(p => p.RQSTrackingCode == item.rqsTrackingCode);
                        // Follows the same inverted convention as isNewLicense: false means a new
                        // row was created in this pass.
                        var isNewVehicleRequestLicense = true;
                        if (db_VehicleRequestLicense == null)
                        {
                            db_VehicleRequestLicense = new VehicleRequestLicense();
                            isNewVehicleRequestLicense = false;
                        }
                        // InsertDate is reset on every import, including when an existing request
                        // row is being refreshed.
                        db_VehicleRequestLicense.InsertDate = DateTime.Now;
                        // RequestLicenseId is copied only into a freshly created row. An existing
                        // row keeps the id it already had.
                        if (isNewVehicleRequestLicense == false)
                            db_VehicleRequestLicense.RequestLicenseId = item.RequestLicenseId;
                        db_VehicleRequestLicense.PromissoryImage = item.PromissoryImage;
                        db_VehicleRequestLicense.PromissoryImageFileType = item.PromissoryImageFileType;
                        db_VehicleRequestLicense.PromissoryTreasuryNo = item.PromissoryTreasuryNo;
                        db_VehicleRequestLicense.RequestInqueryStatus = (byte)item.RequestInquiryStatus;
                        db_VehicleRequestLicense.RQSActiveStatusOfCompany = item.rqsActiveStatusOfCompany;
                        db_VehicleRequestLicense.RQSBirthCityId = item.rqsBirthCityId;
                        db_VehicleRequestLicense.RQSBirthCityTitle = item.rqsBirthCityTitle;
                        db_VehicleRequestLicense.RQSBirthDay = item.rqsBirthDay;
                        db_VehicleRequestLicense.RQSBirthProvinceId = item.rqsBirthProvinceId;
                        db_VehicleRequestLicense.RQSBirthProvinceTitle = item.rqsBirthProvinceTitle;
                        db_VehicleRequestLicense.RQSCarAICardNo = item.rqsCarAICardNo;
                        db_VehicleRequestLicense.RQSCarCapacity = item.rqsCarCapacity;
                        db_VehicleRequestLicense.RQSCarCardBackImg = item.rqsCarCardBackImg;
                        db_VehicleRequestLicense.RQSCarCardBackImgFileType = item.rqsCarCardBackImgFileType;
                        db_VehicleRequestLicense.RQSCarCategory = item.rqsCarCategory;
                        db_VehicleRequestLicense.RQSCarCategoryTitle = item.rqsCarCategoryTitle;
                        db_VehicleRequestLicense.RQSCarChassisNo = item.rqsCarChassisNo;
                        db_VehicleRequestLicense.RQSCarColor = item.rqsCarColor;
                        db_VehicleRequestLicense.RQSCarCommitmentGPSImg = item.rqsCarCommitmentGPSImg;
                        db_VehicleRequestLicense.RQSCarCommitmentGPSImgFileType = item.rqsCarCommitmentGPSImgFileType;
                        db_VehicleRequestLicense.RQSCarFuelPAN = item.rqsCarFuelPAN;
                        db_VehicleRequestLicense.RQSCarFuelType = item.rqsCarFuelType;
                        db_VehicleRequestLicense.RQSCarFuelTypeTitle = item.rqsCarFuelTypeTitle;
                        db_VehicleRequestLicense.RQSCarGoodWorkDoneImg = item.rqsCarGoodWorkDoneImg;
                        db_VehicleRequestLicense.RQSCarGoodWorkDoneImgFileType = item.rqsCarGoodWorkDoneImgFileType;
                        db_VehicleRequestLicense.RQSCarHasAICard = item.rqsCarHasAICard;
                        db_VehicleRequestLicense.RQSCarHasGPS = item.rqsCarHasGPS;
                        db_VehicleRequestLicense.RQSCarInsuranceDate = item.rqsCarInsuranceDate;
                        db_VehicleRequestLicense.RQSCarInsuranceImg = item.rqsCarInsuranceImg;
                        db_VehicleRequestLicense.RQSCarInsuranceImgFileType = item.rqsCarInsuranceImgFileType;
                        db_VehicleRequestLicense.RQSCarInsuranceNo = item.rqsCarInsuranceNo;
                        db_VehicleRequestLicense.RQSCarMotorNo = item.rqsCarMotorNo;
                        db_VehicleRequestLicense.RQSCarOwnershipIsDriver = item.rqsCarOwnershipIsDriver;
                        db_VehicleRequestLicense.RQSCarProductDateType = item.rqsCarProductDateType;
                        db_VehicleRequestLicense.RQSCarProductDateTypeTitle = item.rqsCarProductDateTypeTitle;
                        db_VehicleRequestLicense.RQSCarProductDateYear = item.rqsCarProductDateYear;
                        db_VehicleRequestLicense.RQSCarSystem = item.rqsCarSystem;
                        db_VehicleRequestLicense.RQSCarTechnicalDiagnosisDate = item.rqsCarTechnicalDiagnosisDate;
                        db_VehicleRequestLicense.RQSCarTechnicalDiagnosisImg = item.rqsCarTechnicalDiagnosisImg;
                        db_VehicleRequestLicense.RQSCarTechnicalDiagnosisImgFileType = item.rqsCarTechnicalDiagnosisImgFileType;
                        db_VehicleRequestLicense.RQSCarTechnicalDiagnosisNo = item.rqsCarTechnicalDiagnosisNo;
                        db_VehicleRequestLicense.RQSCarTip = item.rqsCarTip;
                        db_VehicleRequestLicense.RQSCarType = item.rqsCarType;
                        db_VehicleRequestLicense.RQSCarUsage = item.rqsCarUsage;
                        db_VehicleRequestLicense.RQSCarUsageTitle = item.rqsCarUsageTitle;
                        db_VehicleRequestLicense.RQSCharacterNo = item.rqsCharacterNo;
                        db_VehicleRequestLicense.RQSCompanyName = item.rqsCompanyName;
                        db_VehicleRequestLicense.RQSCreationDate = item.rqsCreationDate;
                        db_VehicleRequestLicense.RQSDegreeOfEducation = item.rqsDegreeOfEducation;
                        db_VehicleRequestLicense.RQSDegreeOfEducationTitle = item.rqsDegreeOfEducationTitle;
                        db_VehicleRequestLicense.RQSEmail = item.rqsEmail;
                        db_VehicleRequestLicense.RQSEstablishedDateOfCompany = item.rqsEstablishedDateOfCompany;
                        db_VehicleRequestLicense.RQSFatherName = item.rqsFatherName;
                        db_VehicleRequestLicense.RQSFirstTwoNo = (byte)item.rqsFirstTwoNo;
                        db_VehicleRequestLicense.RQSFleetOwnershipType = item.rqsFleetOwnershipType;
                        db_VehicleRequestLicense.RQSFleetOwnershipTypeTitle = item.rqsFleetOwnershipTypeTitle;
                        db_VehicleRequestLicense.RQSFleetTypeId = (byte)item.rqsFleetTypeId;
                        db_VehicleRequestLicense.RQSFleetTypeTitle = item.rqsFleetTypeTitle;
                        db_VehicleRequestLicense.RQSFreeZoneCode = item.rqsFreeZoneCode;
                        db_VehicleRequestLicense.RQSFreeZoneNo = item.rqsFreeZoneNo;
                        db_VehicleRequestLicense.RQSFreeZoneTitle = item.rqsFreeZoneTitle;
                        db_VehicleRequestLicense.RQSFreeZoneTwoDigit = item.rqsFreeZoneTwoDigit;
                        db_VehicleRequestLicense.RQSGender = item.rqsGender;
                        db_VehicleRequestLicense.RQSGenderTitle = item.rqsGenderTitle;
                        db_VehicleRequestLicense.RQSHealthStatus = item.rqsHealthStatus;
                        db_VehicleRequestLicense.RQSHealthStatusTitle = item.rqsHealthStatusTitle;
                        db_VehicleRequestLicense.RQSIRTwoNo = item.rqsIRTwoNo;
                        db_VehicleRequestLicense.RQSIdentityNo = item.rqsIdentityNo;
                        db_VehicleRequestLicense.RQSLastName = item.rqsLastName;
                        db_VehicleRequestLicense.RQSMinicipalityId = item.rqsMinicipalityId;
                        db_VehicleRequestLicense.RQSMinicipalityTitle = item.rqsMinicipalityTitle;
                        db_VehicleRequestLicense.RQSMobileNo = item.rqsMobileNo;
                        db_VehicleRequestLicense.RQSName = item.rqsName;
                        db_VehicleRequestLicense.RQSNationalCode = item.rqsNationalCode;
                        db_VehicleRequestLicense.RQSNationalCorporationCode = item.rqsNationalCorporationCode;
                        db_VehicleRequestLicense.RQSOrganizationName = item.rqsOrganizationName;
                        db_VehicleRequestLicense.RQSPersonImage = item.rqsPersonImage;
                        db_VehicleRequestLicense.RQSPersonImageFileType = item.rqsPersonImageFileType;
                        db_VehicleRequestLicense.RQSPlaceAddressStr = item.rqsPlaceAddressStr;
                        db_VehicleRequestLicense.RQSPlaceCityStr = item.rqsPlaceCityStr;
                        db_VehicleRequestLicense.RQSPlaceOfCompany = item.rqsPlaceOfCompany;
                        db_VehicleRequestLicense.RQSPlaceOfIssue = item.rqsPlaceOfIssue;
                        db_VehicleRequestLicense.RQSPlacePostalCode = item.rqsPlacePostalCode;
                        db_VehicleRequestLicense.RQSPlaceProvinceStr = item.rqsPlaceProvinceStr;
                        db_VehicleRequestLicense.RQSPlaceTownShipStr = item.rqsPlaceTownShipStr;
                        db_VehicleRequestLicense.RQSProvinceId = item.rqsProvinceId;
                        db_VehicleRequestLicense.RQSProvinceTitle = item.rqsProvinceTitle;
                        db_VehicleRequestLicense.RQSRegisterDateOfCompany = item.rqsRegisterDateOfCompany;
                        db_VehicleRequestLicense.RQSRequestType = (byte)item.rqsRequestType;
                        db_VehicleRequestLicense.RQSSacrificialStatus = item.rqsSacrificialStatus;
                        db_VehicleRequestLicense.RQSSacrificialStatusTitle = item.rqsSacrificialStatusTitle;
                        db_VehicleRequestLicense.RQSSecondThreeNo = (int)item.rqsSecondThreeNo;
                        db_VehicleRequestLicense.RQSSoldiershipStatusId = item.rqsSoldiershipStatusId;
                        db_VehicleRequestLicense.RQSSoldiershipStatusTitle = item.rqsSoldiershipStatusTitle;
                        db_VehicleRequestLicense.RQSStatus = (short?)item.rqsStatus;
                        db_VehicleRequestLicense.RQSStatusTitle = item.rqsStatusTitle;
                        db_VehicleRequestLicense.RQSTelNo = item.rqsTelNo;
                        db_VehicleRequestLicense.RQSTrackingCode = item.rqsTrackingCode;
                        db_VehicleRequestLicense.RQSVIN = item.rqsVIN;
                        db_VehicleRequestLicense.CarTypeId = item.CarTypeId;
                        // The plate number is built by string concatenation and then parsed. For
                        // example, first two 12, character 5 (padded to "05"), second three 345
                        // and IR two 67 give "120534567", which becomes 120534567. A concatenation
                        // longer than int can hold throws an OverflowException. That exception is
                        // outside the per-item transaction, so it ends the whole call through the
                        // outer catch.
                        db_VehicleRequestLicense.PlateNo = Convert.ToInt32(item.rqsFirstTwoNo + item.rqsCharacterNo.Value.ToString("00") + item.rqsSecondThreeNo + item.rqsIRTwoNo.ToString());
                        db_VehicleRequestLicense.TotalCount = item.TotalCount;
                        db_VehicleRequestLicense.VehicleTypeId = item.VehicleTypeId;
                        db_VehicleRequestLicense.rqsCarCardImg = item.rqsCarCardImg;
                        db_VehicleRequestLicense.rqsCarCardImgFileType = item.rqsCarCardImgFileType;
                        db_VehicleRequestLicense.RequestInqueryStatusTitle = item.RequestInquiryStatusTitle;
                        db_VehicleRequestLicense.RQSCarHasGPS = item.rqsCarHasGPS;
                        // Set only when no local user matched. In that case the request row is
                        // still saved, but no vehicle or license is created.
                        var haveError = false;
                        //ذخیره در پرداخت و خدمات طرف و سامانه اتوماسیون
                        if (user == null)
                        {
                            haveError = true;
                            db_VehicleRequestLicense.DevCode = -90;//در سامانه وجود ندارد
                            db_VehicleRequestLicense.DevDesc = "نام کاربری";
                        }
                        else
                        {
                            db_VehicleRequestLicense.RequestByUser = user.UserName;
                        }

                        // By default a request type of 1 marks the license as new. This value
                        // feeds IsNewLicense further down.
                        var rqsRequestTypeIsNew = item.rqsRequestType == 1;
                        // When the setting is off, the service's request type is ignored. A
                        // license counts as new only if no Active, OldLicense or KillLicense row
                        // exists with the same plate number and VIN.
                        if (SystemSettings.DbSettingItems.LicenseCalcIssueExtendPriceViaUtcmsRequestType == false)
                        {
                            var acceptedOldLicenseStatuses = new[] { (int)Enums.LicenseStatus.Active, (int)Enums.LicenseStatus.OldLicense, (int)Enums.LicenseStatus.KillLicense };
                            rqsRequestTypeIsNew = !db.Licensing.Any(p => p.PlateNo == db_VehicleRequestLicense.PlateNo && p.Vin == db_VehicleRequestLicense.RQSVIN && acceptedOldLicenseStatuses.Contains((int)p.LicenseStatusId));
                        }

                        // Only a row created in this pass needs Add, because an existing row is
                        // already tracked by the context. A row whose RegDay is already set is
                        // never added here.
                        if (db_VehicleRequestLicense.RegDay == null)
                        {
                            if (isNewVehicleRequestLicense == false)
                            {
                                db.VehicleRequestLicense.Add(db_VehicleRequestLicense);
                            }
                        }

                        // The SaveChanges call persists the request row with DevCode -90, so the
                        // request stays recorded locally even though the user is missing. The item
                        // is then reported as UserNotFound.
                        if (haveError)
                        {
                            res2.Err = (int)Enums.ErrorManager.UserNotFound;
                            res2.IsDone = false;
                            resultList.Add(res2);
                            db.SaveChanges();
                            continue;
                        }

                        // If this save writes nothing, the vehicle and license steps are skipped.
                        // The item is still reported as done by the check at the end of the loop.
                        var saveChangesCount = db.SaveChanges();
                        {
                            if (saveChangesCount > 0)
                            {
                                var insertVehicleError = false;
                                // The vehicle and license writes share one transaction, so a
                                // failure while saving the license also rolls back a newly
                                // inserted vehicle. The request row was saved before the
                                // transaction began and is not rolled back.
                                using (var dbContextTransaction = db.Database.BeginTransaction())
                                {//داده ها برای عدم کاری پروسه ترنزکشن
                                    try
                                    {
                                        //برای ثبت وسیله نقلیه - در صورتی که با آن کدملی و همان پلاک قبلا ثبت نام کرده بوده باشد
                                        Vehicles db_Vehicle = db.Vehicles.FirstOrDefault(p => p.PlateNo == db_VehicleRequestLicense.PlateNo && p.VIN == db_VehicleRequestLicense.RQSVIN);
                                        // This picks the earliest Active or OldLicense license
                                        // with the same tracking code, or with the same plate and
                                        // VIN. Its values fill gaps in the incoming request:
                                        // chassis, birth city and date, phone, birth city and
                                        // state ids, car category and fuel type.
                                        Licensing db_PreviousLicensing = db.Licensing.OrderBy(p => p.RequestDate).FirstOrDefault(p => (p.LicenseStatusId == (int)Enums.LicenseStatus.Active || p.LicenseStatusId == (int)Enums.LicenseStatus.OldLicense) && (p.UTCMSTrackingCode == stringTC || (p.PlateNo == db_VehicleRequestLicense.PlateNo && p.Vin == db_VehicleRequestLicense.RQSVIN)));
                                        if (db_Vehicle == null)
                                        {//در صورتی که قبلا با آن کدملی و همان پلاک ثبت نام نشده بوده باشد
                                            // The owner national code is the personal code when
                                            // the user has no NationalId, and the corporation code
                                            // otherwise. The same rule is applied in the update
                                            // branch.
                                            db_Vehicle = new Vehicles
                                            {
                                                VehicleGUID = Guid.NewGuid(),
                                                RegYear = DateTime.Now.ToShamsiYear(),
                                                RegMonth = DateTime.Now.ToShamsiMonth(),
                                                RegDay = DateTime.Now.ToShamsiDay(),
                                                VIN = db_VehicleRequestLicense.RQSVIN.ToUpper(),
                                                PlateNo = db_VehicleRequestLicense.PlateNo,
                                                System = db_VehicleRequestLicense.RQSCarSystem,
                                                StyleTip = db_VehicleRequestLicense.RQSCarTip,
                                                Color = db_VehicleRequestLicense.RQSCarColor,
                                                Model = db_VehicleRequestLicense.RQSCarProductDateYear,
                                                IsConfirmedByOperator = null,
                                                OwnerName = $"{db_VehicleRequestLicense.RQSName} {db_VehicleRequestLicense.RQSLastName}",
                                                OwnerCellPhone = db_VehicleRequestLicense.RQSMobileNo.ToString(),
                                                OwnerUserName = user.UserName,
                                                OwnerNationalCode = user.NationalId.IsNullOrEmptyOrWhiteSpace() ? db_VehicleRequestLicense.RQSNationalCode : db_VehicleRequestLicense.RQSNationalCorporationCode,
                                                IsDeleted = false,
                                                CreatedDate = DateTime.Now,
                                                DocConfirmedByService = null,
                                                FuelTypeId = (byte?)db_VehicleRequestLicense.RQSCarFuelType,
                                                Capacity = db_VehicleRequestLicense.RQSCarCapacity,
                                                EnginNo = db_VehicleRequestLicense.RQSCarMotorNo,
                                                ChassisNo = db_VehicleRequestLicense.RQSCarChassisNo,//بازیابی شاسی در اینجا می تواند خطا دهد
                                                RequestByUser = null,
                                                RequestedBy_OfficeUsername = null,
                                            };
                                            db.Vehicles.Add(db_Vehicle);
                                        }
                                        else
                                        {
                                            //آپدیت خودروی ثبت شده
                                            db_Vehicle.VIN = db_VehicleRequestLicense.RQSVIN.ToUpper();
                                            // The update branch takes the owner name from the
                                            // local user's FullName, whereas the insert branch
                                            // builds it from the request's first and last name.
                                            db_Vehicle.PlateNo = db_VehicleRequestLicense.PlateNo;
                                            db_Vehicle.System = db_VehicleRequestLicense.RQSCarSystem;
                                            db_Vehicle.StyleTip = db_VehicleRequestLicense.RQSCarTip;
                                            db_Vehicle.Color = db_VehicleRequestLicense.RQSCarColor;
                                            db_Vehicle.Model = db_VehicleRequestLicense.RQSCarProductDateYear;
                                            db_Vehicle.OwnerName = user.FullName;
                                            db_Vehicle.OwnerCellPhone = db_VehicleRequestLicense.RQSMobileNo.ToString();
                                            db_Vehicle.OwnerUserName = user.UserName;
                                            db_Vehicle.OwnerNationalCode = user.NationalId.IsNullOrEmptyOrWhiteSpace() ? db_VehicleRequestLicense.RQSNationalCode : db_VehicleRequestLicense.RQSNationalCorporationCode;
                                            db_Vehicle.IsDeleted = false;
                                            // Refreshing an existing vehicle resets CreatedDate to
                                            // now and clears RegYear. Blank RequestByUser and
                                            // office usernames are normalized to null.
                                            db_Vehicle.CreatedDate = DateTime.Now;
                                            db_Vehicle.FuelTypeId = (byte)db_VehicleRequestLicense.RQSCarFuelType;
                                            db_Vehicle.StyleTip = db_VehicleRequestLicense.RQSCarTip;
                                            db_Vehicle.Model = db_VehicleRequestLicense.RQSCarProductDateYear;
                                            db_Vehicle.System = db_VehicleRequestLicense.RQSCarSystem;
                                            db_Vehicle.Capacity = db_VehicleRequestLicense.RQSCarCapacity;
                                            db_Vehicle.EnginNo = db_VehicleRequestLicense.RQSCarMotorNo;
                                            // Chassis fallback: if the request's chassis is blank
                                            // and a previous license has a non-blank chassis, the
                                            // previous one is kept. For example, "" in the request
                                            // plus "ABC123" on the previous license gives
                                            // "ABC123".
                                            db_Vehicle.ChassisNo = db_VehicleRequestLicense.RQSCarChassisNo.IsNullOrEmptyOrWhiteSpace() && db_PreviousLicensing != null && db_PreviousLicensing.ChassisNumber.IsNullOrEmptyOrWhiteSpace() == false ? db_PreviousLicensing.ChassisNumber : db_VehicleRequestLicense.RQSCarChassisNo; //بازیابی شاسی در اینجا می تواند خطا دهد
                                            db_Vehicle.Color = db_VehicleRequestLicense.RQSCarColor;
                                            db_Vehicle.OwnerNationalCode = user.NationalId.IsNullOrEmptyOrWhiteSpace() ? db_VehicleRequestLicense.RQSNationalCode : db_VehicleRequestLicense.RQSNationalCorporationCode;
                                            db_Vehicle.PlateNo = db_VehicleRequestLicense.PlateNo;
                                            db_Vehicle.VIN = db_VehicleRequestLicense.RQSVIN;
                                            db_Vehicle.RegYear = null;
                                            db_Vehicle.RequestByUser = db_Vehicle.RequestByUser.IsNullOrEmptyOrWhiteSpace() ? null : db_Vehicle.RequestByUser;
                                            db_Vehicle.RequestedBy_OfficeUsername = db_Vehicle.RequestedBy_OfficeUsername.IsNullOrEmptyOrWhiteSpace() ? null : db_Vehicle.RequestedBy_OfficeUsername;
                                        }

                                        // The vehicle is saved before the license is filled in, so
                                        // that a newly inserted vehicle has its generated
                                        // VehicleId by the time the license references it.
                                        db.SaveChanges();



                                        // An existing GUID is kept, and a new one is generated
                                        // only when none is set.
                                        db_Licensing.LicensingGUID = db_Licensing.LicensingGUID ?? Guid.NewGuid();
                                        // Unpaid licenses become Temporary, which also keeps them
                                        // out of the image import after the commit. Paid licenses
                                        // become Active.
                                        db_Licensing.LicenseStatusId = db_Licensing.IsPaid == true ? (int)Enums.LicenseStatus.Active : (int)Enums.LicenseStatus.Temporary;
                                        db_Licensing.Vin = db_VehicleRequestLicense.RQSVIN.ToUpper();
                                        db_Licensing.PlateNo = db_VehicleRequestLicense.PlateNo;
                                        db_Licensing.VehicleId = db_Vehicle.VehicleId;
                                        db_Licensing.Capacity = db_VehicleRequestLicense.RQSCarCapacity;
                                        db_Licensing.EngineNumber = db_VehicleRequestLicense.RQSCarMotorNo;
                                        db_Licensing.ChassisNumber = db_VehicleRequestLicense.RQSCarChassisNo.IsNullOrEmptyOrWhiteSpace() && db_PreviousLicensing != null && db_PreviousLicensing.ChassisNumber.IsNullOrEmptyOrWhiteSpace() == false ? db_PreviousLicensing.ChassisNumber : db_VehicleRequestLicense.RQSCarChassisNo;
                                        db_Licensing.InsuranceNumber = db_VehicleRequestLicense.RQSCarInsuranceNo;
                                        db_Licensing.InsuranceDate = db_VehicleRequestLicense.RQSCarInsuranceDate.ToShamsiShortDateString();
                                        db_Licensing.TechnicalDiagnosisCardNumber = db_VehicleRequestLicense.RQSCarTechnicalDiagnosisNo;
                                        db_Licensing.TechnicalDiagnosisCardDate = db_VehicleRequestLicense.RQSCarTechnicalDiagnosisDate != null ? db_VehicleRequestLicense.RQSCarTechnicalDiagnosisDate.ToShamsiShortDateString() : null;
                                        db_Licensing.CarHashAICard = (db_VehicleRequestLicense.RQSCarHasAICard == true ? 1 : 0);
                                        db_Licensing.FleetTypeId = (byte?)db_VehicleRequestLicense.RQSFleetTypeId;
                                        // A missing car usage is stored as 100.
                                        db_Licensing.CarUsageId = (byte?)(db_VehicleRequestLicense.RQSCarUsage ?? 100);
                                        db_Licensing.OwnerShipTypeId = (byte?)db_VehicleRequestLicense.RQSFleetOwnershipType;
                                        db_Licensing.NationalCode = db_VehicleRequestLicense.RQSNationalCode;
                                        // Birth city and birth date fall back to the previous
                                        // license only when the request lacks them. With no
                                        // request birthday and no previous license, BirthDate
                                        // becomes an empty string.
                                        db_Licensing.CityBirth = db_VehicleRequestLicense.RQSBirthCityTitle.IsNullOrEmptyOrWhiteSpace() && db_PreviousLicensing != null ? db_PreviousLicensing.CityBirth : db_VehicleRequestLicense.RQSBirthCityTitle;
                                        db_Licensing.BirthDate = db_VehicleRequestLicense.RQSBirthDay == null && db_PreviousLicensing != null ? db_PreviousLicensing.BirthDate : (db_VehicleRequestLicense.RQSBirthDay != null ? db_VehicleRequestLicense.RQSBirthDay.ToShamsiShortDateString() : "");
                                        db_Licensing.EducationDegreeId = (byte?)db_VehicleRequestLicense.RQSDegreeOfEducation;
                                        db_Licensing.SacrificialStatusId = (byte?)db_VehicleRequestLicense.RQSSacrificialStatus;
                                        db_Licensing.PhysicalConditionId = (byte?)db_VehicleRequestLicense.RQSHealthStatus;
                                        db_Licensing.MilitaryServiceStatusId = (byte?)db_VehicleRequestLicense.RQSSoldiershipStatusId;
                                        db_Licensing.OrganizationName = db_VehicleRequestLicense.RQSOrganizationName;
                                        db_Licensing.NationalId = db_VehicleRequestLicense.RQSNationalCorporationCode;
                                        // Phone number and the birth city and state ids come only
                                        // from the previous license. Without one they become an
                                        // empty string and 0.
                                        db_Licensing.PhoneNumber = db_PreviousLicensing != null ? db_PreviousLicensing.PhoneNumber : "";
                                        db_Licensing.MobileNumber = db_VehicleRequestLicense.RQSMobileNo.ToString();
                                        db_Licensing.Email = db_VehicleRequestLicense.RQSEmail;
                                        db_Licensing.BirthCityId = db_PreviousLicensing != null ? db_PreviousLicensing.BirthCityId : new int?(0);
                                        db_Licensing.BirthStateId = db_PreviousLicensing != null ? db_PreviousLicensing.BirthStateId : new int?(0);
                                        db_Licensing.RequestDate = db_VehicleRequestLicense.RQSCreationDate;
                                        db_Licensing.RequestByUser = db_Licensing.RequestByUser.IsNullOrEmptyOrWhiteSpace() ? null : db_Licensing.RequestByUser;
                                        db_Licensing.PostalCode = db_VehicleRequestLicense.RQSPlacePostalCode;
                                        db_Licensing.VehicleTypeId = db_VehicleRequestLicense.VehicleTypeId;
                                        db_Licensing.CarTypeId = db_VehicleRequestLicense.CarTypeId;
                                        db_Licensing.CarCategoryId = (byte?)(db_VehicleRequestLicense.RQSCarCategory == null && db_PreviousLicensing != null ? db_PreviousLicensing.CarCategoryId : db_VehicleRequestLicense.RQSCarCategory);
                                        db_Licensing.FuelTypeId = (byte?)(db_VehicleRequestLicense.RQSCarFuelType == null && db_PreviousLicensing != null ? db_PreviousLicensing.FuelTypeId : db_VehicleRequestLicense.RQSCarFuelType);
                                        db_Licensing.InternalCode = db_VehicleRequestLicense.RequestLicenseId;
                                        db_Licensing.IsNewLicense = rqsRequestTypeIsNew;
                                        // Every license written by this import gets DevCode 21 and
                                        // UTCMSServiceTypeId 2.
                                        db_Licensing.DevCode = 21;
                                        db_Licensing.LicenseTypeId = 1;//نوع سند انتخاب شده . یک >>پروانه . 2>>پیش پروانه
                                        db_Licensing.RequestedBy_OfficeUsername = db_Licensing.RequestedBy_OfficeUsername.IsNullOrEmptyOrWhiteSpace() ? null : db_Licensing.RequestedBy_OfficeUsername;

                                        // The service type 2 and the string tracking code are the
                                        // keys the duplicate lookup at the top of the loop
                                        // searches by. Because of this, a later import of the same
                                        // request finds this row.
                                        db_Licensing.UTCMSServiceTypeId = 2;
                                        db_Licensing.UTCMSTrackingCode = db_VehicleRequestLicense.RQSTrackingCode.ToString();
                                        // Add happens only for a license created in this pass, per
                                        // the inverted flag. An existing license is already
                                        // tracked and is updated in place.
                                        if (isNewLicense == false)
                                        {
                                            db.Licensing.Add(db_Licensing);
                                        }

                                        db.SaveChanges();
                                        dbContextTransaction.Commit();
                                        // Despite its name, this flag becomes true only after a
                                        // successful commit, and it is what allows the image
                                        // import below.
                                        insertVehicleError = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        var message = ex;
                                        // After rolling back, the item is reported as Unknown and
                                        // the loop moves on to the next request. The exception is
                                        // not rethrown.
                                        dbContextTransaction.Rollback();
                                        if (res2.Err == 0)
                                        {
                                            res2.Err = (int)Enums.ErrorManager.Unknown;
                                            res2.IsDone = false;
                                            resultList.Add(res2);
                                        }
                                        insertVehicleError = false;
                                    }
                                }
                                if (insertVehicleError)
                                {
                                    // Only non-Temporary (paid) licenses have images imported,
                                    // using the license id, vehicle id and tracking code just
                                    // committed.
                                    if (db_Licensing.LicenseStatusId != (int)Enums.LicenseStatus.Temporary)
                                    {
                                        var importVehicleImageResult = await ImportVehicleImagesAsync(db_Licensing.LicensingId, db_Licensing.VehicleId.Value, db_Licensing.UTCMSTrackingCode);
                                        // A failed image import marks the item with
                                        // UploadServiceNotResponding. The committed vehicle and
                                        // license rows remain in place.
                                        if (importVehicleImageResult.IsSuccessful == false)
                                        {
                                            res2.Err = (int)Enums.ErrorManager.UploadServiceNotResponding;
                                            res2.IsDone = false;
                                            resultList.Add(res2);
                                        }
                                    }
                                }
                            }
                        }

                        // Items that reached this point without an error code, including those
                        // whose request save wrote nothing, are reported here as done.
                        if (res2.Err == 0)
                        {
                            resultList.Add(res2);
                        }
                    }
                }

                // The call is reported as successful even if every entry in the list failed;
                // callers have to inspect each entry.
                return ServiceResult.GetSuccessful("ok", resultList);
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                // An unreachable service endpoint returns a fixed message with no result list.
                // Rows saved for earlier items stay in the database.
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS", null);
            }
            catch (Exception ex)
            {
                // Any other escaping exception discards the collected results and returns only its
                // message. Rows already saved for earlier items are kept.
                return ServiceResult.GetUnSuccessful(ex.Message, null);
            }
        }
        #endregion

    }

}
