/*
 * Imports a vehicle licence request from the UTCMS request table into local licensing records,
 * looked up by tracking code. The method first validates the request against a remote status check
 * (OthServices), the registered owner, the configured municipality and the plate/VIN. It then
 * decides whether to reuse a pending licence row or create a new one, and saves the request row
 * outside any transaction. Inside a transaction it upserts the vehicle and fills the licence.
 * After the commit it fills the caller's model and imports the vehicle images. Every outcome is
 * returned as a ServiceResult rather than thrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Share;
using System.Data.Entity;
using System.ServiceModel;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.Enums;
using Elrarel.Utcms.Models;
using Elrarel.Web.DAL;
using Newtonsoft.Json;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Enums;

namespace Elrarel.Utcms.Services
{
    public partial class LmsManager
    {
        /// <summary>
        /// Returns an unsuccessful ServiceResult with a message for each validation failure. On
        /// success the result carries param, filled with the licence and user ids. When
        /// isJustTrackingCode is true, plate and VIN are taken from the stored request instead of
        /// from param. When importRejected is true, the two status-4 checks are skipped.
        /// </summary>
        public static async Task<ServiceResult> ImportLicenseApplicationByTrackingCodeNewAsync(LicenseInquiryImportAndResultModel param, bool isJustTrackingCode, bool importRejected)
        {
            // The outer catches turn every exception into a failure message. A non-numeric
            // TrackingCode makes Convert.ToDecimal throw, and that ends up here as the exception's
            // message.
            try
            {
                // Never read after this assignment.
                var updateLicensing = false;
                // One context is used for all reads and writes. Entities changed in memory before
                // any SaveChanges call are persisted by the next call, whichever row it was meant
                // for.
                using (var dbContext = DbInstance)
                {
                    decimal tc = Convert.ToDecimal(param.TrackingCode);
                    // The request row must already exist locally. If no row matches the tracking
                    // code, the caller is told to query UTCMS again.
                    var r = dbContext.VehicleRequestLicense.FirstOrDefault(p => p.RQSTrackingCode == tc);
                    if (r == null) return ServiceResult.GetUnSuccessful("مجدد استعلام UTCMS بگیرید");

                    var stringTC = r.RQSTrackingCode.ToString();
                    bool isUpdate = false;

                    int? pn = r.PlateNo;
                    // Remote status lookup by plate number and VIN. Its LicenseStatus and
                    // RequestStatus feed the rejection check and the licence decision below.
                    var othResult = await OthServices.GetLicenseStatusByPlateVinNoAsync(pn.ToString(), r.RQSVIN);
                    // The method stops here only when the call failed and also carried an
                    // exception message. A failure with an empty message falls through, and
                    // validation continues with whatever the result holds.
                    if (!othResult.IsSucceed && !othResult.ServiceExceptionMessage.IsNullOrEmptyOrWhiteSpace())
                    {
                        return ServiceResult.GetUnSuccessful(othResult.ServiceExceptionMessage);
                    }

                    
                    if (!importRejected)
                    {
                        // Stops when the remote side reports status 4 for this same tracking code.
                        if (othResult.RequestTrackingCode == param.TrackingCode && othResult.RequestStatus == 4)
                        {
                            return ServiceResult.GetUnSuccessful($"این درخواست قبلا رد شده است");
                        }

                        // Stops when the stored request itself has status 4, even if the remote
                        // check did not.
                        if (r.RQSStatus.ToInt32() == 4)
                        {
                            return ServiceResult.GetUnSuccessful($"به نظر میرسد این درخواست قبلا رد شده باشد. در صورتیکه از اعتبار این درخواست اطمینان دارید ، مجدد درخواست مورد نظر را تغذیه نمایید");
                        }
                    }


                    Users userRequest = null;


                    var fot = r.RQSFleetOwnershipType;
                    if (fot != null)
                    {

                        // Each ownership type finds the owner a different way. Type 1 looks up the
                        // person's national code from the request and requires param.NationalCode
                        // to match. Type 2 looks up param.NationalId, with no cross-check against
                        // the request. Types 3 and 4 look up the corporation code and require
                        // param.NationalId to match. Any other value leaves userRequest null,
                        // which is then rejected below.
                        switch (fot.Value)
                        {
                            case 1:
                                if ((userRequest = dbContext.Users.FirstOrDefault(p =>
                                        p.NationalCode == r.RQSNationalCode)) == null)
                                    return ServiceResult.GetUnSuccessful(
                                        $"مالک مورد نظر ثبت نام نشده است : کد ملی : {r.RQSNationalCode}");

                                if (r.RQSNationalCode != param.NationalCode)
                                    return ServiceResult.GetUnSuccessful($"کد ملی و کد رهگیری با هم همخوانی ندارد");

                                break;
                            case 2:
                                if ((userRequest = dbContext.Users.FirstOrDefault(p => p.NationalId == param.NationalId)) == null)
                                    return ServiceResult.GetUnSuccessful($"مالک مورد نظر ثبت نام نشده است : شناسه ملی : {param.NationalId}");

                                break;
                            case 3:
                            case 4:
                                if ((userRequest = dbContext.Users.FirstOrDefault(p =>
                                        p.NationalId == r.RQSNationalCorporationCode)) == null)
                                    return ServiceResult.GetUnSuccessful(
                                        $"مالک مورد نظر ثبت نام نشده است : شناسه ملی : {r.RQSNationalCorporationCode}");

                                if (r.RQSNationalCorporationCode != param.NationalId)
                                    return ServiceResult.GetUnSuccessful(
                                        $"شناسه ملی (شرکت / سازمان) و کد رهگیری با هم همخوانی ندارد");

                                break;

                            default:
                                break;
                        }
                    }

                    // Also reached when the ownership type is null or unrecognised.
                    if (userRequest == null)
                        return ServiceResult.GetUnSuccessful($"مالک مورد نظر ثبت نام نشده است");

                    // The owner is activated and saved before the municipality and plate/VIN
                    // checks run. A request rejected by those later checks still leaves the user
                    // active.
                    userRequest.IsActive = true;
                    dbContext.SaveChanges();

                    // check minicipalityId is allowed
                    if (r.RQSMinicipalityId != SystemSettings.UTCMS_CodeMapper) return ServiceResult.GetUnSuccessful("شهر مورد تقاضای پروانه اشتباه انتخاب شده است");

                    // Copying plate and VIN from the stored request makes the comparison below
                    // always pass. PlateNo.Value throws if the stored plate is null, and the outer
                    // catch reports it.
                    if (isJustTrackingCode)
                    {
                        param.Vin = r.RQSVIN.ToUpper();
                        param.PlateNo = r.PlateNo.Value;
                    }

                    // The VIN comparison ignores case, but the plate comparison is exact. A param
                    // VIN of "abc123" matches a stored "ABC123".
                    if (r.PlateNo != param.PlateNo || r.RQSVIN.ToUpper() != param.Vin.ToUpper())
                        return ServiceResult.GetUnSuccessful($"پلاک وین درخواست ب کد پیگیری مطابقت ندارد");

                    stringTC = r.RQSTrackingCode.ToString();
                    isUpdate = true;
                    Licensing licensing = null;
                    // Earlier licence rows for this tracking code with UTCMS service type 2. They
                    // drive the choice between reusing a row and creating a new one.
                    var previusExistedLics = dbContext.Licensing.Where(p => p.UTCMSTrackingCode == stringTC && p.UTCMSServiceTypeId == 2).ToList();
                    if (previusExistedLics == null)
                    {
                        licensing = new Licensing();
                        isUpdate = false;
                    }
                    else
                    {
                        // Only licences dated within the last year count as current here.
                        var validLicIssueDate = DateTime.Today.AddYears(-1);

                        var currentLiceneLics = previusExistedLics.Where(p => p.LicenseDate >= validLicIssueDate).ToList();

                        // Outside the Fennodex customisation, current licences are flagged as
                        // needing update. The change is only in memory until the SaveChanges after
                        // the request row is marked modified.
                        if (SystemSettings.Customize != CustomizeEnums.Fennodex)
                        {
                            if (currentLiceneLics.Count != 0)
                            {
                                currentLiceneLics.ForEach(p =>
                                    p.LicenseStatusId = (int)LicenseStatus.ExistingLicenseNeedsUpdate);
                            }
                        }



                        // Rows with status 2 are treated as the active licence.
                        var lastLicense = previusExistedLics.Where(p => p.LicenseStatusId == 2).ToList(); //پروانه فعال

                        var pendingOrInLicensingLicense =
                            previusExistedLics.FirstOrDefault(p => p.LicenseStatusId == (int)LicenseStatus.InLicensing || p.LicenseStatusId == (int)LicenseStatus.InLicensingButNotPaid); // درحال صدور

                        // Decision chain. With no active and no pending row, a new licence is
                        // created. A pending or unpaid row is reused in place, and a pending row
                        // wins over an active one.
                        if (lastLicense.Count == 0 && pendingOrInLicensingLicense == null)
                        {
                            licensing = new Licensing();
                            isUpdate = false;
                        }
                        else if (pendingOrInLicensingLicense != null)
                        {
                            licensing = pendingOrInLicensingLicense;
                            isUpdate = true;
                        }
                        else if (lastLicense.Count > 0 && lastLicense.Max(p => p.LicenseDate)
                            .Value.AddYears(1) < DateTime.Today.AddDays(90))
                        //تغییر خودروی موجود یک سال اخیر
                        {
                            licensing = new Licensing();
                            isUpdate = false;
                        }
                        else if (lastLicense.Count > 0 &&
                                 (othResult.LicenseStatus == 7 || othResult.LicenseStatus == 8))
                        {
                            currentLiceneLics.ForEach(p =>
                                p.LicenseStatusId = (int)LicenseStatus.ExistingLicenseNeedsUpdate);

                            licensing = new Licensing();
                            isUpdate = false;
                        }
                        else
                        {
                            // An active licence that is neither near expiry nor in remote status 7
                            // or 8 ends the import with an unknown-state message.
                            return ServiceResult.GetUnSuccessful($"وضعیت تغذیه نامشخص - با پشتیبانی تماس بگیرید");
                        }
                    }


                    r.RequestedBy_OfficeUsername = param.RequestedBy_OfficeUsername;
                    r.RequestByUser = userRequest.UserName;
                    // Initially new when the UTCMS request type is 1. Value throws if the type is
                    // null.
                    var isNewLicense = r.RQSRequestType.Value == 1;

                    


                    // When pricing is not driven by the UTCMS request type, newness is recomputed
                    // from local data. The licence is new unless some licence for the same plate
                    // and VIN already has one of the three accepted statuses.
                    if (!SystemSettings.DbSettingItems.LicenseCalcIssueExtendPriceViaUtcmsRequestType)
                    {
                        var acceptedOldLicenseStatuses = new[]
                            {(int) LicenseStatus.ExistLicense, (int) LicenseStatus.ExistingLicenseNeedsUpdate, (int) LicenseStatus.InvalidLicense };
                        isNewLicense = !dbContext.Licensing.Any(p => p.PlateNo == r.PlateNo && p.Vin == r.RQSVIN && (acceptedOldLicenseStatuses.Contains(p.LicenseStatusId.Value)));
                    }



                    // Forces an update of the request row. The save that follows also writes the
                    // user activation and any status flags set above.
                    dbContext.Entry(r).State = EntityState.Modified;
                    var cnt = dbContext.SaveChanges();
                    // A zero count means nothing was written, and the method fails at the end
                    // without opening the transaction.
                    if (cnt > 0)
                    {
                        var isTransactionSuccess = false;

                        using (var transaction = dbContext.Database.BeginTransaction())
                        {
                            try
                            {
                                var vehicle = dbContext.Vehicles.FirstOrDefault(p =>
                                    p.PlateNo == r.PlateNo && p.VIN == r.RQSVIN);

                                // Oldest licence, by request date, that is active or flagged for
                                // update and matches either the tracking code or the plate and
                                // VIN. Rows flagged above are already saved and can be chosen
                                // here. It supplies fallback values for fields the request leaves
                                // blank.
                                var existsLicense = dbContext.Licensing.OrderBy(p => p.RequestDate)
                                    .FirstOrDefault(p => (p.LicenseStatusId == 2 || p.LicenseStatusId == (int)LicenseStatus.ExistingLicenseNeedsUpdate) &&
                                                         (p.UTCMSTrackingCode == stringTC || (p.PlateNo == r.PlateNo && p.Vin == r.RQSVIN)));

                                #region ثبت وسیله نقلیه در صورت عدم وجود

                                // A missing vehicle is created with today's Shamsi registration
                                // date. An existing one is overwritten from the request, its
                                // RegYear is cleared and its CreatedDate is reset.
                                if (vehicle == null)
                                {
                                    vehicle = new Vehicles
                                    {
                                        VehicleGUID = Guid.NewGuid(),
                                        RegYear = DateTime.Now.ToShamsiYear(),
                                        RegMonth = DateTime.Now.ToShamsiMonth(),
                                        RegDay = DateTime.Now.ToShamsiDay(),
                                        VIN = r.RQSVIN.ToUpper(),
                                        PlateNo = r.PlateNo,
                                        System = r.RQSCarSystem,
                                        StyleTip = r.RQSCarTip,
                                        Color = r.RQSCarColor,
                                        Model = r.RQSCarProductDateYear,
                                        IsConfirmedByOperator = null,
                                        OwnerName = userRequest.FullName,
                                        OwnerCellPhone = r.RQSMobileNo.ToString(),
                                        OwnerUserName = userRequest.UserName,
                                        OwnerNationalCode = userRequest.NationalId.IsNullOrEmptyOrWhiteSpace() ? r.RQSNationalCode : r.RQSNationalCorporationCode,
                                        IsDeleted = false,
                                        CreatedDate = DateTime.Now,
                                        DocConfirmedByService = null,
                                        Capacity = r.RQSCarCapacity,
                                        EnginNo = r.RQSCarMotorNo,
                                        ChassisNo = r.RQSCarChassisNo,
                                        CarCategoryId = r.RQSCarCategory.ToString().ToInt32(),
                                        CarUsageId = r.RQSCarUsage ?? (byte)CarUsageEnum.Operational,
                                        HasSipaad = r.RQSCarHasGPS,
                                        FuelTypeId = r.RQSCarFuelType.ToString().ToInt32(),
                                        VehicleTypeId = r.RQSCarCategory.Value.UtcmsToElrarelVehicleTypeMap(),
                                        RequestByUser = userRequest.UserName,
                                        RequestedBy_OfficeUsername = param.RequestedBy_OfficeUsername
                                    };
                                    dbContext.Vehicles.Add(vehicle);
                                }
                                else
                                {
                                    vehicle.OwnerNationalCode = userRequest.NationalId.IsNullOrEmptyOrWhiteSpace() ? r.RQSNationalCode : r.RQSNationalCorporationCode;
                                    vehicle.IsDeleted = false;
                                    vehicle.CreatedDate = DateTime.Now;
                                    vehicle.FuelTypeId = r.RQSCarFuelType ?? null;
                                    vehicle.StyleTip = r.RQSCarTip;
                                    vehicle.System = r.RQSCarSystem;
                                    vehicle.Model = r.RQSCarProductDateYear;
                                    vehicle.Capacity = r.RQSCarCapacity;
                                    vehicle.EnginNo = r.RQSCarMotorNo;
                                    // The chassis number is kept from the earlier licence only
                                    // when the request has none and that licence has one.
                                    vehicle.ChassisNo = r.RQSCarChassisNo.IsNullOrEmptyOrWhiteSpace() &&
                                                        existsLicense != null &&
                                                        !existsLicense.ChassisNumber.IsNullOrEmptyOrWhiteSpace() ? existsLicense.ChassisNumber : r.RQSCarChassisNo;
                                    vehicle.Color = r.RQSCarColor;
                                    vehicle.PlateNo = r.PlateNo;
                                    vehicle.VIN = r.RQSVIN;
                                    vehicle.RegYear = null;
                                    vehicle.RequestByUser = userRequest.UserName;
                                    vehicle.RequestedBy_OfficeUsername = param.RequestedBy_OfficeUsername;
                                }

                                // These three owner fields are set on both paths. For a new
                                // vehicle they replace the request's mobile number with the user's
                                // own.
                                vehicle.OwnerName = userRequest.FullName;
                                vehicle.OwnerUserName = userRequest.UserName;
                                vehicle.OwnerCellPhone = userRequest.MobileNumber;
                                #endregion


                                // Saving here gives a new vehicle its VehicleId before the licence
                                // references it.
                                dbContext.SaveChanges();
                                if (licensing != null)
                                {
                                    #region مقداردهی مدل صدور

                                    // Keeps an existing GUID, so a reused pending row keeps its
                                    // identity.
                                    licensing.LicensingGUID = !licensing.LicensingGUID.HasValue ? Guid.NewGuid() : licensing.LicensingGUID;
                                    // Status 2 when already paid, otherwise 21.
                                    licensing.LicenseStatusId = licensing.IsPaid == true ? 2 : 21;
                                    licensing.Vin = r.RQSVIN.ToUpper();
                                    licensing.PlateNo = r.PlateNo;
                                    licensing.VehicleId = vehicle.VehicleId;

                                    #region اطلاعات خودرو

                                    licensing.Capacity = r.RQSCarCapacity;
                                    licensing.EngineNumber = r.RQSCarMotorNo;
                                    licensing.ChassisNumber =
                                        r.RQSCarChassisNo.IsNullOrEmptyOrWhiteSpace() &&
                                        existsLicense != null &&
                                        !existsLicense.ChassisNumber.IsNullOrEmptyOrWhiteSpace() ?
                                        existsLicense.ChassisNumber : r.RQSCarChassisNo;
                                    licensing.InsuranceNumber = r.RQSCarInsuranceNo;
                                    licensing.InsuranceDate = r.RQSCarInsuranceDate.ToShamsiShortDateString();
                                    licensing.TechnicalDiagnosisCardNumber = r.RQSCarTechnicalDiagnosisNo;
                                    licensing.TechnicalDiagnosisCardDate = r.RQSCarTechnicalDiagnosisDate.HasValue ? r.RQSCarTechnicalDiagnosisDate.ToShamsiShortDateString() : null;
                                    licensing.CarHashAICard = r.RQSCarHasAICard == true ? 1 : 0;
                                    licensing.FleetTypeId = r.RQSFleetTypeId ?? null;
                                    licensing.CarUsageId = r.RQSCarUsage ?? (byte)CarUsageEnum.Operational;
                                    licensing.OwnerShipTypeId = r.RQSFleetOwnershipType ?? null;

                                    #endregion

                                    #region اطلاعات هویتی

                                    licensing.NationalCode = r.RQSNationalCode;
                                    // Birth city and birth date fall back to the earlier licence
                                    // when the request lacks them. Birth date becomes an empty
                                    // string when neither source has it.
                                    licensing.CityBirth =
                                        r.RQSBirthCityTitle.IsNullOrEmptyOrWhiteSpace() &&
                                        existsLicense != null ? existsLicense.CityBirth : r.RQSBirthCityTitle;

                                    licensing.BirthDate = !r.RQSBirthDay.HasValue &&
                                                  existsLicense != null ? existsLicense.BirthDate :
                                        r.RQSBirthDay.HasValue ? r.RQSBirthDay.ToShamsiShortDateString() :
                                        "";

                                    licensing.EducationDegreeId = r.RQSDegreeOfEducation ?? null;
                                    licensing.SacrificialStatusId = r.RQSSacrificialStatus ?? null;
                                    licensing.PhysicalConditionId = r.RQSHealthStatus ?? null;
                                    licensing.MilitaryServiceStatusId = r.RQSSoldiershipStatusId ?? null;
                                    // Owner names longer than 50 characters are cut to their first
                                    // 50.
                                    licensing.OrganizationName = !userRequest.FullName.IsNullOrEmptyOrWhiteSpace() &&
                                                         userRequest.FullName.Length > 50
                                        ? userRequest.FullName.Left(50)
                                        : userRequest.FullName;
                                    licensing.NationalId = userRequest.NationalId;
                                    // Phone number and birth city/state are always taken from the
                                    // earlier licence. They default to empty or 0 when there is
                                    // none.
                                    licensing.PhoneNumber = existsLicense != null ? existsLicense.PhoneNumber : "";
                                    licensing.MobileNumber = r.RQSMobileNo.ToString();
                                    licensing.Email = r.RQSEmail;
                                    licensing.BirthCityId = existsLicense != null ? existsLicense.BirthCityId : 0;
                                    licensing.BirthStateId = existsLicense != null ? existsLicense.BirthStateId : 0;

                                    #endregion

                                    licensing.RequestDate = r.RQSCreationDate;
                                    licensing.RequestByUser = userRequest.UserName;
                                    licensing.PostalCode = r.RQSPlacePostalCode;
                                    licensing.VehicleTypeId = r.RQSCarCategory.Value.UtcmsToElrarelVehicleTypeMap();
                                    licensing.CarTypeId = r.CarTypeId;
                                    // Category and fuel type prefer the request. They fall back to
                                    // the earlier licence, and then to null.
                                    licensing.CarCategoryId = r.RQSCarCategory ?? (existsLicense != null ? existsLicense.CarCategoryId : null);
                                    licensing.FuelTypeId = r.RQSCarFuelType ?? (existsLicense != null ? existsLicense.FuelTypeId : null);
                                    licensing.InternalCode = r.RequestLicenseId;
                                    licensing.IsNewLicense = isNewLicense;
                                    licensing.DevCode = 21;
                                    licensing.LicenseTypeId = 1; // پروانه وسابط نقلیه موتوری زمینی
                                    licensing.RequestedBy_OfficeUsername = param.RequestedBy_OfficeUsername;
                                    licensing.UTCMSServiceTypeId = 2;
                                    licensing.UTCMSTrackingCode = r.RQSTrackingCode.ToString();
                                    licensing.UtcmsCreateDate = r.RQSCreationDate;
                                    licensing.ElrarelCreateDate = DateTime.Now;
                                    licensing.HasSipaad = r.RQSCarHasGPS;
                                    licensing.UtcmsRequestTypeId = r.RQSRequestType.Value;


                                    #endregion
                                    // A reused pending row is already tracked, so only a new
                                    // licence is added. The save then inserts or updates it.
                                    if (!isUpdate)
                                    {
                                        dbContext.Licensing.Add(licensing);
                                    }

                                    dbContext.SaveChanges();
                                }

                                // Vehicle and licence changes commit together. The request row,
                                // user activation and status flags were saved earlier and stay
                                // saved even if this transaction rolls back.
                                transaction.Commit();
                                isTransactionSuccess = true;
                            }
                            catch (Exception exx)
                            {
                                // Any failure inside the transaction undoes the vehicle and
                                // licence writes and returns the exception message.
                                transaction.Rollback();
                                return ServiceResult.GetUnSuccessful($"خطای ناشناخته : {exx.Message}");
                            }
                        }



                        param.IsNewLicense = isNewLicense;
                        // Ids and category are read after the commit. A new licence has its
                        // LicensingId assigned by the save inside the transaction.
                        param.UsageCategoryId = licensing.CarCategoryId.Value;
                        param.CarUsageId = licensing.CarUsageId ?? (byte)CarUsageEnum.Operational;
                        param.LicensingId = licensing.LicensingId;
                        param.UserName = userRequest.UserName;
                        param.UserId = userRequest.UserId;

                        // Image import runs after the commit. Its failure cannot undo the saved
                        // licence.
                        var res = await ImportVehicleImagesAsync(licensing.LicensingId, licensing.VehicleId.Value, licensing.UTCMSTrackingCode);
                        if (!res.IsSuccessful)
                        {
                            // The result is still successful, but param.IsSuccessFul is false and
                            // the message asks for support or a re-import.
                            param.IsSuccessFul = false;
                            return ServiceResult.GetSuccessful("درخواست ثبت شد ولی تصاویر انتقال نیافت - به پشتیبانی اطلاع دهید و یا مجدد درخواست خود را  تغذیه نمایید", param);
                        }

                        param.IsSuccessFul = true;

                        return ServiceResult.GetSuccessful($"درخواست با موفقیت ثبت شد", param);
                    }

                    // Reached only when saving the request row wrote nothing.
                    return ServiceResult.GetUnSuccessful($"خطای ذخیره سازی ");
                }
            }
            catch (EndpointNotFoundException exx)
            {
                // Raised when the remote service endpoint cannot be reached. It gets its own
                // connectivity message instead of the exception text.
                return ServiceResult.GetUnSuccessful($"عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                // Any other failure returns only the exception message.
                return ServiceResult.GetUnSuccessful($"{ex.Message}");
            }
        }
    }
}
