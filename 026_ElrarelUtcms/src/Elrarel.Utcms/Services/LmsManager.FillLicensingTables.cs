/*
 * Imports licence requests from the UTCMS request service into the local database for one tracking
 * code. The code checks each returned request against the caller's owner identity, municipality,
 * plate and VIN. It then stores or refreshes a VehicleRequestLicense row, and inside a database
 * transaction it creates or updates the matching Vehicles and Licensing rows. Fields the request
 * lacks are filled from the earliest earlier licence with status 2 or 16 for the same tracking
 * code or vehicle. When the resulting licence status is not 21, vehicle images are imported
 * afterwards through ImportVehicleImagesAsync. Every outcome is reported as a ServiceResult
 * instead of an exception, including service connection failures.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Elrarel.Utcms.Services
{
    public partial class LmsManager
    {
        /// <summary>
        /// When a Licensing row with this tracking code and service type 2 already exists,
        /// updateLicensing decides the outcome: true updates it in place, false stops with an
        /// unsuccessful result. Any check that fails returns at once. Items already handled earlier
        /// in the same call stay saved, because each item is saved on its own.
        /// </summary>
        public async Task<ServiceResult> FillLicensingTablesWithUtcmsRequests(FillLicensingTablesWithUtcmsRequestsParam param, bool updateLicensing)
        {
            try
            {
                ElrarelEntities db = DbInstance;

                // If the tracking code cannot be converted, the conversion throws and the general
                // catch at the end turns the exception message into the result.
                decimal trackingCode = Convert.ToDecimal(param.TrackingCode);

                // Requests are filtered by tracking code alone, and only the first page of up to
                // 300 entries, starting at index 0, is read. Dates, status and type are left
                // unfiltered.
                LMS_RequestLicenseResult serviceResult = await LmsManager.client.GetRequestLicenseListAsync(
                    username: SystemSettings.UTCMS_UserName,
                    password: SystemSettings.UTCMS_Password,
                    startIndex: 0,
                    pageSize: 300,
                    startDate: null,
                    endDate: null,
                    status: null,
                    type: null,
                    trackingCode: trackingCode).ConfigureAwait(false);

                // A null list and an empty list are treated the same way, as "no request for this
                // tracking code".
                if (serviceResult.ObjList == null || serviceResult.ObjList.Count == 0)
                    return ServiceResult.GetUnSuccessful("درخواستی با این کد پیگیری یافت نشد");

                // Each returned request is validated, persisted and turned into a licence before
                // the next one is read.
                foreach (LMS_RequestLicense item in serviceResult.ObjList)
                {
                    Users owner = null;
                    // Ownership types 1 and 2 look up the owner by personal national code, and
                    // types 3 and 4 by corporation national id. Any other value skips the lookup
                    // and leaves owner null.
                    switch (item.rqsFleetOwnershipType)
                    {
                        case 1:
                        case 2:
                            {
                                // The owner is found by the code in the service response rather
                                // than by the caller's code. A registered owner is therefore
                                // required first, and agreement with the caller's code is checked
                                // next.
                                owner = db.Users.FirstOrDefault(p => p.FleetOwnershipTypeId == item.rqsFleetOwnershipType && p.NationalCode == item.rqsNationalCode);
                                if (owner == null)
                                    return ServiceResult.GetUnSuccessful($"مالک مورد نظر ثبت نام نشده است : کد ملی : {param.NationalCode}");

                                if (item.rqsNationalCode != param.NationalCode)
                                    return ServiceResult.GetUnSuccessful("کد ملی و کد رهگیری با هم همخوانی ندارد");

                                break;
                            }

                        case 3:
                        case 4:
                            {
                                // Same two-step check as above, keyed on the corporation national
                                // id instead of the personal code.
                                owner = db.Users.FirstOrDefault(p => p.FleetOwnershipTypeId == item.rqsFleetOwnershipType && p.NationalId == item.rqsNationalCorporationCode);
                                if (owner == null)
                                    return ServiceResult.GetUnSuccessful($"مالک مورد نظر ثبت نام نشده است : شناسه ملی : {param.NationalId}");

                                if (item.rqsNationalCorporationCode != param.NationalId)
                                    return ServiceResult.GetUnSuccessful("شناسه ملی (شرکت / سازمان) و کد رهگیری با هم همخوانی ندارد");

                                break;
                            }
                    }

                    // Only requests whose municipality id equals the configured UTCMS_CodeMapper
                    // are accepted.
                    if (item.rqsMinicipalityId != SystemSettings.UTCMS_CodeMapper)
                        return ServiceResult.GetUnSuccessful("شهر مورد تقاضای پروانه اشتباه انتخاب شده است");

                    // The plate number is built by concatenating the digits as text and then
                    // parsing the result. For example, first two 12, character 5 (padded to "05"),
                    // second three 345 and IR two 67 give "120534567" and then 120534567. A text
                    // longer than Int32 can hold makes Convert.ToInt32 throw, which ends in the
                    // general catch.
                    int plateNo = Convert.ToInt32($"{item.rqsFirstTwoNo}{((byte)item.rqsCharacterNo).ToString("00")}{item.rqsSecondThreeNo.ToString()}{item.rqsIRTwoNo.ToString()}");

                    // The VIN comparison ignores case because both sides are upper-cased. The
                    // plate must equal the caller's PlateNo exactly.
                    if (plateNo != param.PlateNo || item.rqsVIN.ToUpper() != param.Vin.ToUpper())
                        return ServiceResult.GetUnSuccessful($"پلاک وین درخواست ب کد پیگیری مطابقت ندارد");

                    // Licensing stores the tracking code as a string, so the decimal code is
                    // converted before the lookup. The lookup in turn matches the string written
                    // when the licence is saved further down.
                    string stringTC = item.rqsTrackingCode.ToString();

                    Licensing license = db.Licensing.FirstOrDefault(p => p.UTCMSTrackingCode == stringTC && p.UTCMSServiceTypeId == 2);
                    // The flag records whether an existing licence row was found. It later decides
                    // whether the licence must be added to the context or is already tracked.
                    bool isUpdateOfOldLicense = true;
                    if (license == null)
                    {
                        license = new Licensing();
                        isUpdateOfOldLicense = false;
                    }
                    else
                    {
                        if (!updateLicensing)
                        {
                            return ServiceResult.GetUnSuccessful("درخواست مورد نظر به روزرسانی نشد");
                        }
                    }

                    // The stored request copy is matched on the decimal tracking code, so
                    // re-importing the same request refreshes one row.
                    VehicleRequestLicense requestedValues = db.VehicleRequestLicense.FirstOrDefault(p => p.RQSTrackingCode == item.rqsTrackingCode);

                    // This flag is set to false exactly when no stored row was found and a new
                    // entity is created. The checks further down that read
                    // !isNewVehicleRequestedLicense therefore act on newly created rows.
                    bool isNewVehicleRequestedLicense = true;
                    if (requestedValues == null)
                    {
                        requestedValues = new VehicleRequestLicense();
                        isNewVehicleRequestedLicense = false;
                    }

                    // InsertDate is rewritten on every import, whether the row is new or already
                    // stored.
                    requestedValues.InsertDate = DateTime.Now;

                    // RequestLicenseId is copied only into a newly created row. An existing row
                    // keeps the value from its first import.
                    if (!isNewVehicleRequestedLicense)
                    {
                        requestedValues.RequestLicenseId = item.RequestLicenseId;
                    }
                    requestedValues.PromissoryImage = item.PromissoryImage;
                    requestedValues.PromissoryImageFileType = item.PromissoryImageFileType;
                    requestedValues.PromissoryTreasuryNo = item.PromissoryTreasuryNo;
                    requestedValues.RequestInqueryStatus = item.RequestInquiryStatus;
                    requestedValues.RQSActiveStatusOfCompany = item.rqsActiveStatusOfCompany;
                    requestedValues.RQSBirthCityId = item.rqsBirthCityId;
                    requestedValues.RQSBirthCityTitle = item.rqsBirthCityTitle;
                    requestedValues.RQSBirthDay = item.rqsBirthDay;
                    requestedValues.RQSBirthProvinceId = item.rqsBirthProvinceId;
                    requestedValues.RQSBirthProvinceTitle = item.rqsBirthProvinceTitle;
                    requestedValues.RQSCarAICardNo = item.rqsCarAICardNo;
                    requestedValues.RQSCarCapacity = item.rqsCarCapacity;
                    requestedValues.RQSCarCardBackImg = item.rqsCarCardBackImg;
                    requestedValues.RQSCarCardBackImgFileType = item.rqsCarCardBackImgFileType;
                    requestedValues.RQSCarCategory = item.rqsCarCategory;
                    requestedValues.RQSCarCategoryTitle = item.rqsCarCategoryTitle;
                    requestedValues.RQSCarChassisNo = item.rqsCarChassisNo;
                    requestedValues.RQSCarColor = item.rqsCarColor;
                    requestedValues.RQSCarCommitmentGPSImg = item.rqsCarCommitmentGPSImg;
                    requestedValues.RQSCarCommitmentGPSImgFileType = item.rqsCarCommitmentGPSImgFileType;
                    requestedValues.RQSCarFuelPAN = item.rqsCarFuelPAN;
                    requestedValues.RQSCarFuelType = item.rqsCarFuelType;
                    requestedValues.RQSCarFuelTypeTitle = item.rqsCarFuelTypeTitle;
                    requestedValues.RQSCarGoodWorkDoneImg = item.rqsCarGoodWorkDoneImg;
                    requestedValues.RQSCarGoodWorkDoneImgFileType = item.rqsCarGoodWorkDoneImgFileType;
                    requestedValues.RQSCarHasAICard = item.rqsCarHasAICard;
                    requestedValues.RQSCarHasGPS = item.rqsCarHasGPS;
                    requestedValues.RQSCarInsuranceDate = item.rqsCarInsuranceDate;
                    requestedValues.RQSCarInsuranceImg = item.rqsCarInsuranceImg;
                    requestedValues.RQSCarInsuranceImgFileType = item.rqsCarInsuranceImgFileType;
                    requestedValues.RQSCarInsuranceNo = item.rqsCarInsuranceNo;
                    requestedValues.RQSCarMotorNo = item.rqsCarMotorNo;
                    requestedValues.RQSCarOwnershipIsDriver = item.rqsCarOwnershipIsDriver;
                    requestedValues.RQSCarProductDateType = item.rqsCarProductDateType;
                    requestedValues.RQSCarProductDateTypeTitle = item.rqsCarProductDateTypeTitle;
                    requestedValues.RQSCarProductDateYear = item.rqsCarProductDateYear;
                    requestedValues.RQSCarSystem = item.rqsCarSystem;
                    requestedValues.RQSCarTechnicalDiagnosisDate = item.rqsCarTechnicalDiagnosisDate;
                    requestedValues.RQSCarTechnicalDiagnosisImg = item.rqsCarTechnicalDiagnosisImg;
                    requestedValues.RQSCarTechnicalDiagnosisImgFileType = item.rqsCarTechnicalDiagnosisImgFileType;
                    requestedValues.RQSCarTechnicalDiagnosisNo = item.rqsCarTechnicalDiagnosisNo;
                    requestedValues.RQSCarTip = item.rqsCarTip;
                    requestedValues.RQSCarType = item.rqsCarType;
                    requestedValues.RQSCarUsage = item.rqsCarUsage;
                    requestedValues.RQSCarUsageTitle = item.rqsCarUsageTitle;
                    requestedValues.RQSCharacterNo = item.rqsCharacterNo;
                    requestedValues.RQSCompanyName = item.rqsCompanyName;
                    requestedValues.RQSCreationDate = item.rqsCreationDate;
                    requestedValues.RQSDegreeOfEducation = item.rqsDegreeOfEducation;
                    requestedValues.RQSDegreeOfEducationTitle = item.rqsDegreeOfEducationTitle;
                    requestedValues.RQSEmail = item.rqsEmail;
                    requestedValues.RQSEstablishedDateOfCompany = item.rqsEstablishedDateOfCompany;
                    requestedValues.RQSFatherName = item.rqsFatherName;
                    // Plate parts and nullable numeric fields from the service are narrowed to the
                    // entity's column types. A null stays null where the conversion below checks
                    // for it.
                    requestedValues.RQSFirstTwoNo = (byte)item.rqsFirstTwoNo;
                    requestedValues.RQSFleetOwnershipType = item.rqsFleetOwnershipType;
                    requestedValues.RQSFleetOwnershipTypeTitle = item.rqsFleetOwnershipTypeTitle;
                    requestedValues.RQSFleetTypeId = item.rqsFleetTypeId;
                    requestedValues.RQSFleetTypeTitle = item.rqsFleetTypeTitle;
                    requestedValues.RQSFreeZoneCode = item.rqsFreeZoneCode;
                    requestedValues.RQSFreeZoneNo = item.rqsFreeZoneNo;
                    requestedValues.RQSFreeZoneTitle = item.rqsFreeZoneTitle;
                    requestedValues.RQSFreeZoneTwoDigit = item.rqsFreeZoneTwoDigit == null ? (int?)null : (int)item.rqsFreeZoneTwoDigit;
                    requestedValues.RQSGender = item.rqsGender;
                    requestedValues.RQSGenderTitle = item.rqsGenderTitle;
                    requestedValues.RQSHealthStatus = item.rqsHealthStatus;
                    requestedValues.RQSHealthStatusTitle = item.rqsHealthStatusTitle;
                    requestedValues.RQSIRTwoNo = item.rqsIRTwoNo;
                    requestedValues.RQSIdentityNo = item.rqsIdentityNo;
                    requestedValues.RQSLastName = item.rqsLastName;
                    requestedValues.RQSMinicipalityId = item.rqsMinicipalityId;
                    requestedValues.RQSMinicipalityTitle = item.rqsMinicipalityTitle;
                    requestedValues.RQSMobileNo = item.rqsMobileNo;
                    requestedValues.RQSName = item.rqsName;
                    requestedValues.RQSNationalCode = item.rqsNationalCode;
                    requestedValues.RQSNationalCorporationCode = item.rqsNationalCorporationCode;
                    requestedValues.RQSOrganizationName = item.rqsOrganizationName;
                    requestedValues.RQSPersonImage = item.rqsPersonImage;
                    requestedValues.RQSPersonImageFileType = item.rqsPersonImageFileType;
                    requestedValues.RQSPlaceAddressStr = item.rqsPlaceAddressStr;
                    requestedValues.RQSPlaceCityStr = item.rqsPlaceCityStr;
                    requestedValues.RQSPlaceOfCompany = item.rqsPlaceOfCompany;
                    requestedValues.RQSPlaceOfIssue = item.rqsPlaceOfIssue;
                    requestedValues.RQSPlacePostalCode = item.rqsPlacePostalCode;
                    requestedValues.RQSPlaceProvinceStr = item.rqsPlaceProvinceStr;
                    requestedValues.RQSPlaceTownShipStr = item.rqsPlaceTownShipStr;
                    requestedValues.RQSProvinceId = item.rqsProvinceId;
                    requestedValues.RQSProvinceTitle = item.rqsProvinceTitle;
                    requestedValues.RQSRegisterDateOfCompany = item.rqsRegisterDateOfCompany;
                    requestedValues.RQSRequestType = item.rqsRequestType;
                    requestedValues.RQSSacrificialStatus = item.rqsSacrificialStatus;
                    requestedValues.RQSSacrificialStatusTitle = item.rqsSacrificialStatusTitle;
                    requestedValues.RQSSecondThreeNo = (int)item.rqsSecondThreeNo;
                    requestedValues.RQSSoldiershipStatusId = item.rqsSoldiershipStatusId;
                    requestedValues.RQSSoldiershipStatusTitle = item.rqsSoldiershipStatusTitle;
                    requestedValues.RQSStatus = item.rqsStatus == null ? (short?)null : (short)item.rqsStatus;
                    requestedValues.RQSStatusTitle = item.rqsStatusTitle;
                    requestedValues.RQSTelNo = item.rqsTelNo;
                    requestedValues.RQSTrackingCode = item.rqsTrackingCode;
                    requestedValues.RQSVIN = item.rqsVIN;
                    requestedValues.CarTypeId = item.CarTypeId;
                    // PlateNo is built with the same concatenation as the validation above, so it
                    // equals the value already compared with param.PlateNo.
                    requestedValues.PlateNo = Convert.ToInt32($"{item.rqsFirstTwoNo}{((byte)item.rqsCharacterNo).ToString("00")}{item.rqsSecondThreeNo.ToString()}{item.rqsIRTwoNo.ToString()}");
                    requestedValues.TotalCount = item.TotalCount;
                    requestedValues.VehicleTypeId = item.VehicleTypeId;
                    requestedValues.rqsCarCardImg = item.rqsCarCardImg;
                    requestedValues.rqsCarCardImgFileType = item.rqsCarCardImgFileType;
                    requestedValues.RequestInqueryStatusTitle = item.RequestInquiryStatusTitle;
                    requestedValues.RequestedBy_OfficeUsername = param.RequestedBy_OfficeUsername;
                    requestedValues.RQSCarHasGPS = item.rqsCarHasGPS;

                    // The owner found by the switch is recorded as the requesting user. This
                    // relies on the switch having assigned it.
                    requestedValues.RequestByUser = owner.UserName;

                    // By default a request of type 1 counts as a new licence. When the setting
                    // LicenseCalcIssueExtendPriceViaUtcmsRequestType is off, the request type is
                    // ignored instead. The licence then counts as new unless a Licensing row with
                    // the same plate and VIN already has status 2, 16 or 8.
                    bool isNewLicense = requestedValues.RQSRequestType == 1;

                    if (!SystemSettings.DbSettingItems.LicenseCalcIssueExtendPriceViaUtcmsRequestType)
                    {
                        int[] acceptedOldLicenseStatuses = new int[] { 2, 16, 8 };
                        isNewLicense = !db.Licensing.Any(p => p.PlateNo == requestedValues.PlateNo && p.Vin == requestedValues.RQSVIN &&
                        acceptedOldLicenseStatuses.Contains((int)p.LicenseStatusId));
                    }

                    // A row is added only when it was created in this call and RegDay is still
                    // null. A stored row is already tracked by the context, so its new values are
                    // written by the save without adding it.
                    if (requestedValues.RegDay == null)
                        if (!isNewVehicleRequestedLicense)
                            db.VehicleRequestLicense.Add(requestedValues);

                    // This save runs before the transaction begins. A rollback in the transaction
                    // below therefore leaves the refreshed request row stored.
                    int rows = db.SaveChanges();

                    // When the save writes nothing, this request is skipped, and no vehicle or
                    // licence work is done for it.
                    if (rows <= 0)
                        continue;

                    bool commitedTransaction = false;
                    // The Entity Framework 6 DbContext is reached through a cast so that a
                    // transaction can span the vehicle save and the licence save. Either both are
                    // committed or both are rolled back.
                    using (System.Data.Entity.DbContextTransaction dbContextTransaction = (db as System.Data.Entity.DbContext).Database.BeginTransaction())
                    {
                        try
                        {
                            // An existing vehicle is matched on both plate and VIN, so a vehicle
                            // whose plate or VIN differs gets a new row.
                            Vehicles vehcileItem = db.Vehicles.FirstOrDefault(p => p.PlateNo == requestedValues.PlateNo && p.VIN == requestedValues.RQSVIN);

                            // Ordering ascending by RequestDate picks the earliest licence with
                            // status 2 or 16. It must match either the same tracking code or the
                            // same plate together with the same VIN, because && binds tighter than
                            // ||. This row supplies fallback values for fields the request leaves
                            // empty.
                            Licensing lastValidTrip = db.Licensing.OrderBy(p => p.RequestDate).FirstOrDefault(p =>
                                (p.LicenseStatusId == 2 || p.LicenseStatusId == 16) &&
                                (p.UTCMSTrackingCode == stringTC || p.PlateNo == requestedValues.PlateNo && p.Vin == requestedValues.RQSVIN));

                            if (vehcileItem == null)
                            {
                                // A new vehicle gets today's Shamsi year, month and day as
                                // registration parts, an upper-cased VIN, and an owner name built
                                // from the request's first and last names.
                                vehcileItem = new Vehicles()
                                {
                                    VehicleGUID = Guid.NewGuid(),
                                    RegYear = DateTime.Now.ToShamsiYear(),
                                    RegMonth = DateTime.Now.ToShamsiMonth(),
                                    RegDay = DateTime.Now.ToShamsiDay(),
                                    VIN = requestedValues.RQSVIN.ToUpper(),
                                    PlateNo = requestedValues.PlateNo,
                                    System = requestedValues.RQSCarSystem,
                                    StyleTip = requestedValues.RQSCarTip,
                                    Color = requestedValues.RQSCarColor,
                                    Model = requestedValues.RQSCarProductDateYear,
                                    IsConfirmedByOperator = null,
                                    OwnerName = $"{requestedValues .RQSName} {requestedValues.RQSLastName}" ,
                                    OwnerCellPhone = requestedValues.RQSMobileNo.ToString(),
                                    OwnerUserName = owner.UserName,
                                    OwnerNationalCode = owner.NationalId.IsNullOrEmptyOrWhiteSpace() ? requestedValues.RQSNationalCode : requestedValues.RQSNationalCorporationCode,
                                    IsDeleted = false,
                                    CreatedDate = DateTime.Now,
                                    DocConfirmedByService = null,
                                    FuelTypeId = (int?)requestedValues.RQSCarFuelType,
                                    Capacity = requestedValues.RQSCarCapacity,
                                    EnginNo = requestedValues.RQSCarMotorNo,
                                    ChassisNo = requestedValues.RQSCarChassisNo,
                                    RequestByUser = owner.UserName,
                                    RequestedBy_OfficeUsername = param.RequestedBy_OfficeUsername
                                };

                                db.Vehicles.Add(vehcileItem);
                            }
                            else
                            {
                                // An existing vehicle is rewritten completely only when it has no
                                // owner user name yet. Its registration year is cleared and its
                                // chassis number falls back to the earlier licence's one when the
                                // request has none.
                                if (vehcileItem.OwnerUserName.IsNullOrEmptyOrWhiteSpace())
                                {
                                    vehcileItem.VIN = requestedValues.RQSVIN.ToUpper();
                                    vehcileItem.PlateNo = requestedValues.PlateNo;
                                    vehcileItem.System = requestedValues.RQSCarSystem;
                                    vehcileItem.StyleTip = requestedValues.RQSCarTip;
                                    vehcileItem.Color = requestedValues.RQSCarColor;
                                    vehcileItem.Model = requestedValues.RQSCarProductDateYear;
                                    vehcileItem.OwnerName = owner.FullName;
                                    vehcileItem.OwnerCellPhone = requestedValues.RQSMobileNo.ToString();
                                    vehcileItem.OwnerUserName = owner.UserName;
                                    vehcileItem.OwnerNationalCode = owner.NationalId.IsNullOrEmptyOrWhiteSpace() ? requestedValues.RQSNationalCode : requestedValues.RQSNationalCorporationCode;
                                    vehcileItem.IsDeleted = false;
                                    vehcileItem.CreatedDate = DateTime.Now;
                                    vehcileItem.FuelTypeId = (int?)requestedValues.RQSCarFuelType;
                                    vehcileItem.StyleTip = requestedValues.RQSCarTip;
                                    vehcileItem.Model = requestedValues.RQSCarProductDateYear;
                                    vehcileItem.System = requestedValues.RQSCarSystem;
                                    vehcileItem.Capacity = requestedValues.RQSCarCapacity;
                                    vehcileItem.EnginNo = requestedValues.RQSCarMotorNo;
                                    vehcileItem.ChassisNo = requestedValues.RQSCarChassisNo.IsNullOrEmptyOrWhiteSpace() && lastValidTrip != null && !lastValidTrip.ChassisNumber.IsNullOrEmptyOrWhiteSpace() ? lastValidTrip.ChassisNumber : requestedValues.RQSCarChassisNo;
                                    vehcileItem.Color = requestedValues.RQSCarColor;
                                    vehcileItem.PlateNo = requestedValues.PlateNo;
                                    vehcileItem.VIN = requestedValues.RQSVIN;
                                    vehcileItem.RegYear = null;
                                    vehcileItem.RequestByUser = owner.UserName;
                                    vehcileItem.RequestedBy_OfficeUsername = param.RequestedBy_OfficeUsername;
                                }
                                else if (requestedValues.RQSNationalCode == owner.NationalCode)
                                {
                                    vehcileItem.OwnerName = owner.FullName;
                                }
                            }
                            // The vehicle is saved before the licence is filled, so a newly added
                            // vehicle has its stored VehicleId by the time license.VehicleId is
                            // copied from it.
                            db.SaveChanges();

                            // An existing GUID is kept, and a new one is generated only when the
                            // field is null.
                            license.LicensingGUID = license.LicensingGUID == null ? Guid.NewGuid() : license.LicensingGUID;
                            // The status depends only on IsPaid: true gives 2, while false or null
                            // gives 21. Status 21 later decides whether images are imported.
                            license.LicenseStatusId = license.IsPaid == true ? 2 : 21;
                            license.Vin = requestedValues.RQSVIN.ToUpper();
                            license.PlateNo = requestedValues.PlateNo;
                            license.VehicleId = vehcileItem.VehicleId;
                            license.Capacity = requestedValues.RQSCarCapacity;
                            license.EngineNumber = requestedValues.RQSCarMotorNo;
                            // The chassis number uses the earlier licence's value only when the
                            // request's value is empty and that earlier value is not empty.
                            // Otherwise the request's value is kept, even if it is empty.
                            license.ChassisNumber = (requestedValues.RQSCarChassisNo.IsNullOrEmptyOrWhiteSpace() && lastValidTrip != null && !lastValidTrip.ChassisNumber.IsNullOrEmptyOrWhiteSpace()) ? lastValidTrip.ChassisNumber : requestedValues.RQSCarChassisNo;
                            license.InsuranceNumber = requestedValues.RQSCarInsuranceNo;
                            license.InsuranceDate = requestedValues.RQSCarInsuranceDate.ToShamsiShortDateString();
                            license.TechnicalDiagnosisCardNumber = requestedValues.RQSCarTechnicalDiagnosisNo;
                            license.TechnicalDiagnosisCardDate = requestedValues.RQSCarTechnicalDiagnosisDate == null ? null : requestedValues.RQSCarTechnicalDiagnosisDate.ToShamsiShortDateString();
                            // The AI card flag maps true to 1, and both false and null to 0.
                            license.CarHashAICard = requestedValues.RQSCarHasAICard == false ? 0 : (requestedValues.RQSCarHasAICard == true ? 1 : 0);
                            license.FleetTypeId = (int?)requestedValues.RQSFleetTypeId;
                            // A missing car usage is stored as 100.
                            license.CarUsageId = (int?)(requestedValues.RQSCarUsage ?? 100);
                            license.OwnerShipTypeId = (int?)requestedValues.RQSFleetOwnershipType;
                            license.NationalCode = requestedValues.RQSNationalCode;
                            // The birth city is taken from the earlier licence whenever the
                            // request has none and an earlier licence exists. That value may
                            // itself be empty.
                            license.CityBirth = requestedValues.RQSBirthCityTitle.IsNullOrEmptyOrWhiteSpace() && lastValidTrip != null ? lastValidTrip.CityBirth : requestedValues.RQSBirthCityTitle;
                            // A missing birth day takes the earlier licence's date when one
                            // exists, and an empty string when none exists. A present birth day is
                            // formatted as a short Shamsi date.
                            license.BirthDate = requestedValues.RQSBirthDay == null && lastValidTrip != null ? lastValidTrip.BirthDate : (requestedValues.RQSBirthDay == null ? "" : requestedValues.RQSBirthDay.ToShamsiShortDateString());
                            license.EducationDegreeId = (int?)requestedValues.RQSDegreeOfEducation;
                            license.SacrificialStatusId = (int?)requestedValues.RQSSacrificialStatus;
                            license.PhysicalConditionId = (int?)requestedValues.RQSHealthStatus;
                            license.MilitaryServiceStatusId = (int?)requestedValues.RQSSoldiershipStatusId;
                            license.OrganizationName = requestedValues.RQSOrganizationName;
                            license.NationalId = requestedValues.RQSNationalCorporationCode;
                            // The phone number, birth city id and birth state id are never in the
                            // request. They come from the earlier licence, or become "" or 0 when
                            // there is none.
                            license.PhoneNumber = lastValidTrip == null ? "" : lastValidTrip.PhoneNumber;
                            license.MobileNumber = requestedValues.RQSMobileNo.ToString();
                            license.Email = requestedValues.RQSEmail;
                            license.BirthCityId = lastValidTrip == null ? 0 : lastValidTrip.BirthCityId;
                            license.BirthStateId = lastValidTrip == null ? 0 : lastValidTrip.BirthStateId;
                            license.RequestDate = requestedValues.RQSCreationDate;
                            license.RequestByUser = license.RequestByUser;
                            license.PostalCode = requestedValues.RQSPlacePostalCode;
                            license.VehicleTypeId = requestedValues.VehicleTypeId;
                            license.CarTypeId = requestedValues.CarTypeId;
                            // Category and fuel type fall back to the earlier licence only when
                            // the request's value is null.
                            license.CarCategoryId = requestedValues.RQSCarCategory == null && (lastValidTrip != null) ? lastValidTrip.CarCategoryId : (int?)requestedValues.RQSCarCategory;
                            license.FuelTypeId = (int?)requestedValues.RQSCarFuelType == null && lastValidTrip != null ? lastValidTrip.FuelTypeId : (int?)requestedValues.RQSCarFuelType;
                            license.InternalCode = requestedValues.RequestLicenseId;
                            license.IsNewLicense = isNewLicense;
                            // The service type is set to 2 and the tracking code is stored as a
                            // string. A later import of the same tracking code is then found by
                            // the Licensing lookup above and treated as an update.
                            license.DevCode = 21;
                            license.LicenseTypeId = 1;
                            license.RequestedBy_OfficeUsername = param.RequestedBy_OfficeUsername;
                            license.UTCMSServiceTypeId = 2;
                            license.UTCMSTrackingCode = requestedValues.RQSTrackingCode.ToString();

                            // A licence found earlier is already tracked by the context, so only a
                            // newly created one needs to be added before saving.
                            if (!isUpdateOfOldLicense)
                            {
                                db.Licensing.Add(license);
                            }

                            db.SaveChanges();

                            // The vehicle and licence changes become permanent only at this
                            // commit. The flag set next is not read anywhere after it.
                            dbContextTransaction.Commit();
                            commitedTransaction = true;
                            vehcileItem = null;
                            lastValidTrip = null;
                        }
                        catch (Exception ex)
                        {
                            // A failure in either save rolls back the vehicle and licence changes.
                            // The message becomes the result, and any remaining items from the
                            // service are not processed.
                            dbContextTransaction.Rollback();
                            return ServiceResult.GetUnSuccessful("خطای ناشناخته : " + ex.Message);
                        }

                        // اگر پروانه تامین اعتبار نشده باشد ادامه فرقی با آن جاری ندارد
                        if (license.LicenseStatusId != 21)
                        {
                            // The licence and vehicle ids are read after the commit, so both refer
                            // to stored rows. VehicleId.Value holds because it was copied from the
                            // vehicle saved above.
                            ServiceResult vehicleImageResult = await LmsManager.ImportVehicleImagesAsync(license.LicensingId, license.VehicleId.Value, license.UTCMSTrackingCode).ConfigureAwait(false);
                            if (!vehicleImageResult.IsSuccessful)
                            {
                                // The licence is already committed at this point, so this failure
                                // result reports the missing images only. Any remaining items are
                                // not processed.
                                return ServiceResult.GetUnSuccessful("درخواست ثبت شد ولی تصاویر انتقال نیافت - به پشتیبانی اطلاع دهید");
                            }

                            vehicleImageResult = null;
                        }
                    }
                    license = null;
                    owner = null;
                    requestedValues = null;
                }

                serviceResult = null;
                // Success is returned only after every item either passed all its steps or was
                // skipped because its request row save wrote nothing.
                return ServiceResult.GetSuccessful("درخواست با موفقیت ثبت شد");
            }
            catch (EndpointNotFoundException ex)
            {
                // An unreachable WCF endpoint for the UTCMS service is reported with a fixed
                // message instead of the exception text.
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                // Any other exception, such as a failed number conversion, is returned with its
                // own message, and no transaction is open at this level.
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
    }
}
