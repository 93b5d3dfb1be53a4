/*
 * Pulls driver licence requests from the UTCMS LMS web service, either by one tracking code or by
 * a date range, and mirrors each one into the local database. Each returned item is first written
 * as a DriverRequestLicense row. If it passes validation, a transaction then creates or reuses the
 * Drivers row, fills a DriverLicensing row, links vehicles found by plate number and stores the
 * fleet types. One database context from DbInstance is shared across all items. Per-item outcomes
 * are collected as ImportResultModel entries with an Err code and returned in a single
 * ServiceResult.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Utcms.Enums;
using Elrarel.Utcms.Models;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Elrarel.Utcms.Services
{
    /// <summary>
    /// سرویس های لایسنس و خلافی مرکز ملی
    /// </summary>
    public partial class LmsManager
    {
        /// <summary>
        /// مرکز ملی اتصال به سرویس های واب 
        /// </summary>
        /// <returns></returns>
        public async Task<ServiceResult> ImportLmsData(DateTime? fromDate, DateTime? toDate, string trackingCode, bool updateDeriverLicensing)
        {
            // A missing bound falls back to the current moment, so a call with no dates and no
            // tracking code imports today's requests.
            if (!fromDate.HasValue)
                fromDate = DateTime.Now;
            if (!toDate.HasValue)
                toDate = DateTime.Now;

            // The range is widened to the day boundaries given by ToStartTimeOfDate and
            // ToEndTimeOfDate. The end is then capped at the current moment, so a range ending
            // today stops at now rather than at midnight.
            fromDate = fromDate.ToStartTimeOfDate();
            toDate = toDate.ToEndTimeOfDate();
            if (toDate > DateTime.Now)
                toDate = DateTime.Now;

            // Both catch blocks turn any failure into an unsuccessful ServiceResult. Rows saved by
            // SaveChanges for earlier items stay in the database when a later item throws.
            try
            {

                // Holds one entry per handled item. Err 0 means done, 1 means the licensing row
                // already existed and updating was off, 2 means a missing user or fleet list, 3
                // means the image import failed, 4 means an exception inside the transaction and 5
                // means there were no fleet types.
                List<ImportResultModel> lstResult = new List<ImportResultModel>();
                // The same context serves every item, so entities loaded or added for one item
                // stay tracked while later items are processed.
                var db = DbInstance;

                // Starts as an empty result, so the ObjList check below has an object to test even
                // if neither call runs.
                var lstrequest = new LMS_DriverRequestBMResult();
                decimal totRCount = 0;
                // A tracking code takes precedence, and the date range is then not sent to the
                // service.
                if (!trackingCode.IsNullOrEmptyOrWhiteSpace())
                {
                    // A tracking code that is not numeric makes Convert.ToDecimal throw, and the
                    // outer catch returns the exception message.
                    totRCount = Convert.ToDecimal(trackingCode);

                    lstrequest = await client.GetDriverRequestList_LMSAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password,
                                                                            0, 100,
                                                                            null, null,
                                                                            null, null,
                                                                            totRCount);
                }
                else if (fromDate != null)
                {
                    // fromDate always holds a value by this point, so this branch runs whenever no
                    // tracking code is given. Both calls pass the same fixed 0 and 100 arguments.
                    lstrequest = await client.GetDriverRequestList_LMSAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password,
                                                                                0, 100,
                                                                                fromDate.Value, toDate.Value,
                                                                                null, null,
                                                                                null);
                }
                // A null or empty list ends the call with "No Data" and 0 as its payload, and
                // nothing is written.
                if (lstrequest.ObjList == null || lstrequest.ObjList.Count == 0)
                {
                    return ServiceResult.GetUnSuccessful("No Data", 0);
                }

                // Items are handled in service order. The tracking-code mismatch and the city
                // check below return from the whole method, discarding lstResult but not what
                // earlier items already saved.
                foreach (var item in lstrequest.ObjList)
                {
                    // Cross-checks the item against the public service by national code. The
                    // tracking codes are compared as strings, because the item's code is numeric.
                    var UtCmsDriveResult = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(item.NationalCode);
                    if (UtCmsDriveResult.RequestTrackingCode != item.TrackingCode.ToString())
                    {
                        return ServiceResult.GetUnSuccessful("عدم تطابق کد پیگیری", null);
                    }
                    // The listed customizations fall through to break and continue the import. Any
                    // other setting makes the method return failure on the first item, before
                    // anything is written.
                    CustomizeEnums cs = SystemSettings.Customize;
                    switch (cs)
                    {
                        case CustomizeEnums.Fennodex:
                        case CustomizeEnums.Ahvaz:
                        case CustomizeEnums.Zenritor:
                        case CustomizeEnums.Jahrom:
                        case CustomizeEnums.Mashhad:
                        case CustomizeEnums.Kish:
                        case CustomizeEnums.Mahshahr:
                        case CustomizeEnums.Mshed:
                        case CustomizeEnums.Boukan:
                        case CustomizeEnums.TcMartyr:
                            break;
                        default:
                            return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است", null);
                    }
                    // A null user is not fatal here; it is recorded below as DevCode -90 and turns
                    // the item into Err 2.
                    var userRow = db.Users.FirstOrDefault(p => p.NationalCode == item.NationalCode);
                    var stringTC = item.TrackingCode.ToString();
                    // The result starts as a success and is downgraded by the error paths below.
                    var rowResult = new ImportResultModel() { TC = stringTC, IsDone = true, Err = 0 };
                    // Matches on the tracking code with service type 2, the same pair written near
                    // the end of the transaction, so re-importing a tracking code finds the row
                    // created earlier.
                    var driverLicensingRow = db.DriverLicensing.FirstOrDefault(p => p.UTCMSTrackingCode == stringTC && p.UTCMSServiceTypeId == 2);
                    // The flag is false exactly when the row was just created here and is not yet
                    // in the context. It decides later whether the row must be added.
                    var isNewDriverLicensing = true;
                    if (driverLicensingRow == null)
                    {
                        driverLicensingRow = new DriverLicensing { };
                        isNewDriverLicensing = false;
                    }
                    else 
                    {
                        // An existing licensing row with updateDeriverLicensing off is reported as
                        // Err 1, and nothing for this item is written, not even the request row.
                        if (!updateDeriverLicensing)
                        {
                            rowResult.Err = 1;
                            rowResult.IsDone = false;
                            lstResult.Add(rowResult);
                            continue;
                        }
                    }

                    // Same convention as above: isNewReq is false only for a freshly created
                    // request row, which is added further down.
                    var DriverRequestLicenserow = db.DriverRequestLicense.FirstOrDefault(p => p.TrackingCode == item.TrackingCode);
                    var isNewReq = true;
                    if (DriverRequestLicenserow == null)
                    {
                        DriverRequestLicenserow = new DriverRequestLicense { };
                        isNewReq = false;
                    }

                    // Every mapped field is overwritten from the service item, on an existing row
                    // as well as on a new one.
                    DriverRequestLicenserow.Address = item.Address;
                    DriverRequestLicenserow.AddressCityName = item.AddressCityName;
                    DriverRequestLicenserow.AddressProvinceName = item.AddressProvinceName;
                    DriverRequestLicenserow.AddressTownshipName = item.AddressTownshipName;
                    DriverRequestLicenserow.BirthDate = item.BirthDate;
                    DriverRequestLicenserow.BirthPlaceCityId = item.BirthPlaceCityId;
                    DriverRequestLicenserow.BirthPlaceProvinceId = item.BirthPlaceProvinceId;
                    DriverRequestLicenserow.CertificateBackImageId = item.CertificateBackImageId;
                    DriverRequestLicenserow.CertificateFrontImageId = item.CertificateFrontImageId;
                    DriverRequestLicenserow.CertificateP1 = item.CertificateP1;
                    DriverRequestLicenserow.CertificateP2 = item.CertificateP2;
                    DriverRequestLicenserow.CertificateP3 = item.CertificateP3;
                    DriverRequestLicenserow.CertificateVIP = item.CertificateVIP;
                    DriverRequestLicenserow.CreationDate = item.CreationDate;
                    DriverRequestLicenserow.DriveSmartCardNumber = item.DriveSmartCardNumber;
                    DriverRequestLicenserow.DriverLicenseExpirePeriodId = item.DriverLicenseExpirePeriodId;
                    DriverRequestLicenserow.DriverRequestId = item.DriverRequestId;
                    DriverRequestLicenserow.DrivingLicenseIssueDate = item.DrivingLicenseIssueDate;
                    DriverRequestLicenserow.DrivingLicenseNumber = item.DrivingLicenseNumber;
                    DriverRequestLicenserow.DrivingLicenseValidationPeriodId = item.DrivingLicenseValidationPeriodId;
                    DriverRequestLicenserow.EducationDegreeId = item.EducationDegreeId;
                    DriverRequestLicenserow.EmailField = item.Email;
                    DriverRequestLicenserow.ExpertDescription = item.ExpertDescription;
                    DriverRequestLicenserow.Family = item.Family;
                    DriverRequestLicenserow.FatherName = item.FatherName;
                    DriverRequestLicenserow.Gender = item.Gender;
                    DriverRequestLicenserow.HasDriveSmartCard = item.HasDriveSmartCard;
                    DriverRequestLicenserow.HasInsurance = item.HasInsurance;
                    DriverRequestLicenserow.HealthCardExpiredDate = item.HealthCardExpiredDate;
                    DriverRequestLicenserow.HealthCardImageId = item.HealthCardImageId;
                    DriverRequestLicenserow.HealthCardIssueDate = item.HealthCardIssueDate;
                    DriverRequestLicenserow.IdentityNo = item.IdentityNo;
                    DriverRequestLicenserow.InsuranceNumber = item.InsuranceNumber;
                    DriverRequestLicenserow.InsuranceTypeId = item.InsuranceTypeId;
                    DriverRequestLicenserow.JobDoneImageId = item.JobDoneImageId;
                    DriverRequestLicenserow.LastConfirmDate = item.LastConfirmDate;
                    DriverRequestLicenserow.LastEditDate = item.LastEditDate;
                    DriverRequestLicenserow.LastEditExpertId = item.LastEditExpertId;
                    DriverRequestLicenserow.LastEditLicenseDate = item.LastEditLicenseDate;
                    DriverRequestLicenserow.LastEditLicenseExpertId = item.LastEditLicenseExpertId;
                    DriverRequestLicenserow.LicenseIssueDate = item.DrivingLicenseIssueDate;
                    DriverRequestLicenserow.LicenseIssueExpertId = item.LicenseIssueExpertId;
                    DriverRequestLicenserow.LicenseNumber = item.LicenseNumber;
                    DriverRequestLicenserow.LicenseSerialNumber = item.LicenseSerialNumber;
                    DriverRequestLicenserow.LicenseStartDate = item.LicenseStartDate;
                    DriverRequestLicenserow.MisdiagnosisImageId = item.MisdiagnosisImageId;
                    DriverRequestLicenserow.MobileNumber = item.MobileNumber;
                    DriverRequestLicenserow.MunicipalityId = item.MunicipalityId;
                    DriverRequestLicenserow.Name = item.Name;
                    DriverRequestLicenserow.NationalCode = item.NationalCode;
                    DriverRequestLicenserow.PersonPicId = item.PersonPicId;
                    DriverRequestLicenserow.PhoneNumber = item.PhoneNumber;
                    DriverRequestLicenserow.PhysicalConditionId = item.PhysicalConditionId;
                    DriverRequestLicenserow.PostalCode = item.PostalCode;
                    DriverRequestLicenserow.ProvinceId = item.ProvinceId;
                    DriverRequestLicenserow.RequestInsurance = item.RequestInsurance;
                    // The request status and type are stored as their integer values.
                    DriverRequestLicenserow.RequestStatus = (int)item.RequestStatus;
                    DriverRequestLicenserow.RequestType = (int)item.RequestType;
                    DriverRequestLicenserow.SacrificeStatusId = item.SacrificeStatusId;
                    DriverRequestLicenserow.ServiceCityName = item.ServiceCityName;
                    DriverRequestLicenserow.SoldershipImageId = item.SoldershipImageId;
                    DriverRequestLicenserow.SoldiershipStatusId = item.SoldiershipStatusId;
                    DriverRequestLicenserow.TrackingCode = item.TrackingCode;
                    // Car info is kept as JSON text or null. The plate loop later reads the list
                    // from the item itself, not from this column.
                    DriverRequestLicenserow.LstLMS_CarInfo = item.lstLMS_CarInfo == null ? null : JsonConvert.SerializeObject(item.lstLMS_CarInfo);
                    // InsertDate is reset on every import, so an existing request row always
                    // carries a change for the SaveChanges below.
                    DriverRequestLicenserow.InsertDate = DateTime.Now;
                    DriverRequestLicenserow.RegYear = null;
                    DriverRequestLicenserow.TotalCount = item.TotalCount;
                    DriverRequestLicenserow.RequestedBy_OfficeUsername = null;
                    // An empty or missing fleet list is stored as null rather than as an empty
                    // JSON array.
                    DriverRequestLicenserow.FleetTypeList = item.FleetTypeList==null || item.FleetTypeList.Count<=0? null : JsonConvert.SerializeObject(item.FleetTypeList);

                    // hasErrType gathers validation failures. DevCode and DevDesc on the request
                    // row record which one was seen last.
                    bool hasErrType = false;
                    if (userRow == null)
                    {
                        hasErrType = true;
                        // A missing user account for the national code is marked -90.
                        DriverRequestLicenserow.DevCode = -90;
                        DriverRequestLicenserow.DevDesc = "نام کاربری";
                    }
                    else
                    {                        
                        // The username is copied only when the user exists; the transaction below
                        // relies on userRow being non-null.
                        DriverRequestLicenserow.RequestByUser = userRow.UserName;
                    }
                    //Type req newSer or
                    var isNewReqOrRenew = (int)DriverRequestLicenserow.RequestType == 1;
                    // With this setting off, the flag is recomputed from history. It is true only
                    // when no licence for the same national code has one of the three after-extend
                    // statuses. For example, one prior licence in AfterExtend gives false, and no
                    // prior licences give true.
                    if(!SystemSettings.DbSettingItems.LicenseCalcIssueExtendPriceViaUtcmsRequestType)
                    {
                        int[] acceptedOldLicenseStatuses = new int[] { //allowed for getting extend price
                            (int)DriverLicenseStatusEnums.AfterExtendRemphasisBy_Approved,//2
                            (int)DriverLicenseStatusEnums.AfterExtendRemphasisByChangingService,//16
                            (int)DriverLicenseStatusEnums.AfterExtend,//8
                        };
                        isNewReqOrRenew = !db.DriverLicensing.Any(p => p.NationalCode == DriverRequestLicenserow.NationalCode && acceptedOldLicenseStatuses.Contains((int)p.LicenseStatusId));
                    }
                    // Missing fleet types set DevCode -88, which overrides -90. Any earlier
                    // description is kept after the new prefix, so an item missing both the user
                    // and the fleet list ends with -88 and a combined description.
                    if (item.FleetTypeList == null || item.FleetTypeList.Count == 0)
                    {
                        hasErrType = true;
                        DriverRequestLicenserow.DevCode = -88;
                        DriverRequestLicenserow.DevDesc = DriverRequestLicenserow.DevDesc.IsNullOrEmptyOrWhiteSpace() ? "خطای کاربری " : $@"خطای کاربری - {DriverRequestLicenserow.DevDesc}";
                    }
                    // Only a freshly created row with no RegDay is added. Existing rows are
                    // already tracked by the context, so their edits are saved without Add.
                    if (DriverRequestLicenserow.RegDay == null)
                    {
                        if (!isNewReq)
                            db.DriverRequestLicense.Add(DriverRequestLicenserow);
                    }

                    // Invalid items still save the request row, so the rejected request and its
                    // DevCode stay in the database. The driver and licence steps are then skipped
                    // with Err 2.
                    if (hasErrType)
                    {
                        rowResult.Err = 2;
                        rowResult.IsDone = false;
                        lstResult.Add(rowResult);
                        db.SaveChanges();
                        continue;
                    }
                    //Save Db 
                    var chDr = db.SaveChanges();
                    if (chDr > 0)
                    {
                        var isImportSuccess = false;
                        // The transaction covers the driver, the licence, the vehicle links and
                        // the fleet types. The request row was saved before it began, so a
                        // rollback does not remove that row.
                        using (var trn = db.Database.BeginTransaction())
                        {
                            try
                            {
                                // An existing driver with the same national code is reused.
                                // Otherwise one is built from the request row just saved.
                                var selectedDriver = db.Drivers.FirstOrDefault(p => p.NationalCode == DriverRequestLicenserow.NationalCode);
                                if (selectedDriver == null)
                                {
                                    // userRow cannot be null here, since a missing user already
                                    // ended the item as Err 2. Gender becomes true when it is
                                    // unset or Male. Null phone numbers become empty strings, and
                                    // the Reg fields take today's Shamsi year, month and day.
                                    selectedDriver = new Drivers
                                    {
                                        Name = DriverRequestLicenserow.Name,
                                        Family = DriverRequestLicenserow.Family,
                                        NationalCode = DriverRequestLicenserow.NationalCode,
                                        MobileNumber = DriverRequestLicenserow.MobileNumber == null ? "" : DriverRequestLicenserow.MobileNumber.ToString(),
                                        BirthDate = DriverRequestLicenserow.BirthDate,
                                        BirthPlaceCityCode = "",
                                        BirthPlaceCityId = DriverRequestLicenserow.BirthPlaceCityId,
                                        BirthPlaceStateId = 0,
                                        DrivingLicenseNumber = DriverRequestLicenserow.DrivingLicenseNumber,
                                        CertificateP1 = DriverRequestLicenserow.CertificateP1,
                                        CertificateP2 = DriverRequestLicenserow.CertificateP2,
                                        CertificateP3 = DriverRequestLicenserow.CertificateP3,
                                        CertificateVIP = DriverRequestLicenserow.CertificateVIP,
                                        HasInsurance = DriverRequestLicenserow.HasInsurance,
                                        RequestInsurance = DriverRequestLicenserow.RequestInsurance,
                                        InsuranceNumber = DriverRequestLicenserow.InsuranceNumber,
                                        SelftInsuranceTypeId = (byte)(DriverRequestLicenserow.InsuranceTypeId == null ? 0 : DriverRequestLicenserow.InsuranceTypeId.Value),
                                        PostalCode = DriverRequestLicenserow.PostalCode,
                                        DrivingLicenseValidationPeriodId = DriverRequestLicenserow.DrivingLicenseValidationPeriodId,
                                        UserName = userRow.UserName,
                                        HasDriveSmartCard = DriverRequestLicenserow.HasInsurance,
                                        HasFreeZoneCarTag = null,
                                        EductionDegreeId = DriverRequestLicenserow.EducationDegreeId,
                                        PhysicalConditionId = DriverRequestLicenserow.PhysicalConditionId,
                                        SacrificialStatusId = DriverRequestLicenserow.SacrificeStatusId,
                                        SoldiershipStatusId = DriverRequestLicenserow.SoldiershipStatusId,
                                        FleetTypeId = 0,
                                        Gender = DriverRequestLicenserow.Gender == null || DriverRequestLicenserow.Gender == (int)GenderEnums.Male,
                                        DriveSmartCardNumber = DriverRequestLicenserow.DriveSmartCardNumber,
                                        PhoneNumber = DriverRequestLicenserow.PhoneNumber == null ? "" : DriverRequestLicenserow.PhoneNumber.ToString(),
                                        DriverLicenseIssueDate = DriverRequestLicenserow.DrivingLicenseIssueDate,
                                        DrivingLicenceSerialNumber = DriverRequestLicenserow.LicenseSerialNumber,
                                        HealthCartNumber = "",
                                        HealthCartIssueDate = DriverRequestLicenserow.HealthCardIssueDate,
                                        CreateDate = DriverRequestLicenserow.CreationDate,
                                        DriverGUID = Guid.NewGuid(),
                                        RegYear = DateTimeExtensions.ToShamsiYear(DateTime.Now),
                                        RegMonth = DateTimeExtensions.ToShamsiMonth(DateTime.Now),
                                        RegDay = DateTimeExtensions.ToShamsiDay(DateTime.Now),
                                    };
                                    db.Drivers.Add(selectedDriver);
                                }

                                // Saving here gives a new driver its DriverId, which the licence
                                // row and the vehicle links below need.
                                db.SaveChanges();
                                // An existing GUID is kept, so re-importing does not change a
                                // licence's GUID.
                                driverLicensingRow.DriverLicenseGUID = driverLicensingRow.DriverLicenseGUID == null ? Guid.NewGuid() : driverLicensingRow.DriverLicenseGUID;
                                driverLicensingRow.DriverId = selectedDriver.DriverId;
                                driverLicensingRow.LicenseNumber = null;
                                driverLicensingRow.MunicipalityCode = DriverRequestLicenserow.MunicipalityId.ToString();
                                driverLicensingRow.FleetTypeId = 0;
                                driverLicensingRow.NationalCode = DriverRequestLicenserow.NationalCode;
                                driverLicensingRow.BirthDate = DriverRequestLicenserow.BirthDate;
                                driverLicensingRow.BirthPlaceCityId = DriverRequestLicenserow.BirthPlaceCityId;
                                driverLicensingRow.BirthPlaceStateId = DriverRequestLicenserow.BirthPlaceProvinceId;
                                driverLicensingRow.MobileNumber = DriverRequestLicenserow.MobileNumber.ToString();
                                driverLicensingRow.LicenseDate = null;
                                driverLicensingRow.RequestDate = DriverRequestLicenserow.CreationDate;
                                
                                // Every imported licence starts in Pending status.
                                driverLicensingRow.LicenseStatusId = (int)DriverLicenseStatusEnums.Pending;//در اکسپر تیک گذاشته می شود..!
                                driverLicensingRow.RequestByUser = userRow.UserName;
                                driverLicensingRow.IsNewLicense = isNewReqOrRenew;
                                
                                driverLicensingRow.HealthCardExpiredDate = DriverRequestLicenserow.HealthCardExpiredDate;
                                driverLicensingRow.HealthCardIssueDate = DriverRequestLicenserow.HealthCardIssueDate;
                                driverLicensingRow.LicenseTypeId = 1;//غیرچندکاره
                                driverLicensingRow.RequestedBy_OfficeUsername = driverLicensingRow.RequestedBy_OfficeUsername.IsNullOrEmptyOrWhiteSpace() ? null : driverLicensingRow.RequestedBy_OfficeUsername;
                                // Service type 2 and the tracking code are written so that the
                                // lookup at the top of the loop matches this row on a later
                                // import.
                                driverLicensingRow.UTCMSServiceTypeId = 2;
                                driverLicensingRow.UTCMSTrackingCode = DriverRequestLicenserow.TrackingCode.ToString();
                                //پلاک خودرو
                                var lstcar = item.lstLMS_CarInfo;
                                // Vehicles are linked only when the item lists car info.
                                if (lstcar != null && lstcar.Count > 0)
                                {
                                    foreach (var carItem in lstcar)
                                    {
                                        // Cars without a second tag part are skipped.
                                        if (carItem.IRCarTagPart2 == null) continue;
                                        // The parts are concatenated in the order 2, 3 (as two
                                        // digits), 4, 1. For example, parts 12, 5, 345 and 67 give
                                        // "120534567", which converts to 120534567.
                                        var plaintemp = carItem.IRCarTagPart2 + carItem.IRCarTagPart3.Value.ToString("00") + carItem.IRCarTagPart4 + carItem.IRCarTagPart1;
                                        var intPlate = Convert.ToInt32(plaintemp);
                                        // Only licensing records that carry a VehicleId count.
                                        // Plates with no such match are skipped silently.
                                        var vLic = db.Licensing.FirstOrDefault(p => p.PlateNo == intPlate && p.VehicleId != null);
                                        if (vLic == null)
                                        {
                                            continue;
                                        }
                                        // The existence check keeps one link per vehicle and
                                        // driver pair, so re-imports do not duplicate links.
                                        var pvRow = db.VehicleDrivers.FirstOrDefault(p => p.VehicleId == vLic.VehicleId && p.DriverId == selectedDriver.DriverId);
                                        if (pvRow == null)
                                        {
                                            db.VehicleDrivers.Add(new VehicleDrivers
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
                                                UtcmsCheckdDate = DateTime.Now
                                            });
                                        }
                                    }
                                }
                                // Only a freshly created licensing row needs Add; an existing one
                                // is already tracked and is saved by the next SaveChanges.
                                if (!isNewDriverLicensing)
                                {
                                    driverLicensingRow.DriverLicenseGUID = driverLicensingRow.DriverLicenseGUID == null ? Guid.NewGuid() : driverLicensingRow.DriverLicenseGUID;
                                    db.DriverLicensing.Add(driverLicensingRow);
                                }
                                // This save assigns DriverLicenseId, which the fleet type rows
                                // reference.
                                db.SaveChanges();

                                //ناوگان
                                var lstDriverLicensingFleetTypes = item.FleetTypeList;
                                if (lstDriverLicensingFleetTypes != null && lstDriverLicensingFleetTypes.Count > 0)
                                {
                                    // The licence keeps the largest fleet type id, and one link
                                    // row is written per listed id. For example, [3, 7, 5] stores
                                    // 7 and three link rows.
                                    driverLicensingRow.FleetTypeId = lstDriverLicensingFleetTypes.Max();
                                    foreach (var item2 in lstDriverLicensingFleetTypes)
                                    {
                                        db.DriverLicensingRequestFleetTypes.Add(
                                            new DriverLicensingRequestFleetTypes
                                            {
                                                DriverLicensingFleetTypeId = item2,
                                                DriverLicenseId = driverLicensingRow.DriverLicenseId
                                            });
                                    }
                                    db.SaveChanges();
                                }
                                else
                                {
                                    // An empty list is reported as Err 5 and the transaction is
                                    // rolled back.
                                    rowResult.Err = 5;
                                    rowResult.IsDone = false;
                                    lstResult.Add(rowResult);
                                    trn.Rollback();
                                }
                                // isImportSuccess is set only after Commit returns, so a throwing
                                // commit leaves it false.
                                trn.Commit();
                                isImportSuccess = true;
                            }
                            catch (Exception)
                            {
                                // The rollback undoes the database writes made inside the
                                // transaction. Err 4 is recorded only when no earlier code was
                                // set, so the item is not listed twice.
                                trn.Rollback();
                                if (rowResult.Err == 0)
                                {
                                    rowResult.Err = 4;
                                    rowResult.IsDone = false;
                                    lstResult.Add(rowResult);
                                    
                                }
                                isImportSuccess = false;
                            }
                            // ImportDriverImagesAsync runs only after a successful commit and only
                            // when the licence status is not Pending. It receives the saved
                            // licence id, driver id and tracking code.
                            if (isImportSuccess && driverLicensingRow.LicenseStatusId != (int)DriverLicenseStatusEnums.Pending)
                            {
                                //ارسال تصاویر فولدر
                                var ImportDriverInfoRslt = await ImportDriverImagesAsync(driverLicensingRow.DriverLicenseId,
                                                                                      driverLicensingRow.DriverId,
                                                                                      driverLicensingRow.UTCMSTrackingCode);
                                // On an image import failure the item is reported as Err 3, and
                                // continue skips the success add below so the entry appears once.
                                if (!ImportDriverInfoRslt.IsSuccessful)
                                {
                                    rowResult.Err = 3;
                                    rowResult.IsDone = false;
                                    lstResult.Add(rowResult);
                                    continue;
                                }
                            }
                        }
                        // Only items still at Err 0 are added here, because every error path has
                        // already added its own entry.
                        if(rowResult.Err==0)
                        {
                            lstResult.Add(rowResult);
                        }
                       
                    }
                }
                // The call reports success even when some rows failed. Callers must read Err and
                // IsDone on each entry.
                return ServiceResult.GetSuccessful("Ok", lstResult);
            }
            catch (EndpointNotFoundException)
            {
                // An unreachable UTCMS endpoint gets its own message instead of the raw exception
                // text.
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                // Any other exception, including one from a SaveChanges outside the transaction,
                // is returned as its message with a null payload.
                return ServiceResult.GetUnSuccessful(ex.Message, null);
            }
        }

       
    }
}
