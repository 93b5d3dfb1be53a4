/*
 * Static data-access and rule layer for vehicles, built on an Entity Framework context. It
 * resolves vehicles and companies from GUIDs or plate numbers, links vehicles to companies,
 * soft-deletes and restores vehicles, keeps activation history, and answers plate and VIN
 * inquiries. Role checks read the signed-in user's SecurityGroupId from CurrentUser and branch on
 * fixed group numbers, while feature switches come from SystemSettings. GUID-based entry points
 * convert to integer ids through VehicleGuidToId and then delegate to the id-based methods. Each
 * data method reads DbInstance once and keeps that context, so the changes it stages go out
 * through the same SaveChanges.
 */
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Enums;
using Elrarel.Web.Share.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Elrarel.Web.Controllers.CControllers.CCar;
using ServiceResult = Elrarel.Share.ServiceResult;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CCar
    {
        /// <summary>
        /// Every read of this property builds a fresh context, so a method must read it once and
        /// keep the result in a local. Two reads would give two contexts that do not share tracked
        /// entities, and SaveChanges on one would not persist edits made through the other.
        /// </summary>
        private static ElrarelEntities DbInstance { get { return new ElrarelEntities(); } }

        /// <summary>
        /// Result of CheckIsAllowAddCompany, which the caller uses to decide whether the
        /// add-vehicle form can be used and which message to show.
        /// </summary>
        public class CarEditAccess
        {
            public bool CoSelectorVisible { get; set; }
            public bool ReadyToAdd { get; set; }
            public string Message { get; set; }
        }

        /// <summary>
        /// Maps a vehicle GUID string to its integer id, or to -1 when no vehicle has that GUID.
        /// Guid.Parse throws a FormatException for text that is not a GUID, so only a well-formed
        /// but unknown GUID yields -1. Callers test for -1 or for values below 1.
        /// </summary>
        public static int VehicleGuidToId(string guidStr)
        {
            ElrarelEntities db = DbInstance;
            Guid vGuid = Guid.Parse(guidStr);
            // Read-only lookup with no tracking, because only the id is needed and nothing is
            // saved through this context.
            var selectedVehicle = db.Vehicles.AsNoTracking().FirstOrDefault(p => p.VehicleGUID == vGuid);
            if (selectedVehicle == null)
            {
                return -1;
            }
            else
                return selectedVehicle.VehicleId;
        }

        /// <summary>
        /// Links a vehicle to a company by inserting a CompanyVehicles row and then logging a
        /// tracking entry. When isByService is true, the role checks are skipped, the given
        /// companyId is used as is, and the row description names "Service" instead of a user.
        /// Otherwise the caller's security group decides whether the call is allowed and, for
        /// company users, which company is used.
        /// </summary>
        public async static Task<ServiceResult> AddVehicleToCompanyAsync(int vehicleId, int companyId, bool isByService = false)
        {
            ElrarelEntities db = DbInstance;

            // Only goes into the row's Description text. The tracking record below takes the user
            // name straight from CurrentUser.
            string currentUser = "";
            if (isByService)
            {
                currentUser = "Service";
            }
            else
            {
                currentUser = CurrentUser.CurrentUserInfo.UserName;
                switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
                {
                    case 6:  //company
                    case 7:  //ingroup
                        // Company and in-group users may not pick a company. They must pass 0 so
                        // their own company is looked up below, which is why
                        // AddVehicleToCurrentCompanyByGuidAsync passes 0. A user whose
                        // PersonalityGroupId is 1 is refused even with 0.
                        if (companyId != 0 || CurrentUser.CurrentUserInfo.PersonalityGroupId == 1)
                        {
                            return ServiceResult.GetUnSuccessful("اجازه دسترسی به این متد برای شما فراهم نشده است");
                        }
                        // The user's company is found by matching the login name against
                        // Companies.UserName. Its id replaces the 0 the caller passed.
                        var selectedCompany = db.Companies.AsNoTracking().FirstOrDefault(p => p.UserName == CurrentUser.CurrentUserInfo.UserName);
                        if (selectedCompany == null)
                        {
                            return ServiceResult.GetUnSuccessful("هیچ درخواست یا پروانه بهره برداری برای این کاربر ثبت نشده است");
                        }
                        companyId = selectedCompany.CompanyId;
                        break;
                    case 9:   //holder
                    case 10: //territory
                    case 11: //bank
                        return ServiceResult.GetUnSuccessful("اجازه دسترسی به این متد برای شما فراهم نشده است");
                    // Any group not listed, such as the admin groups, keeps the companyId supplied
                    // by the caller.
                    default:
                        break;
                }
            }

            // Only rows with IsValid set to true count as an existing link. A matching valid link
            // ends the call with a success result and adds nothing, so repeated calls are
            // idempotent.
            var isAssigned = db.CompanyVehicles.Any(p => p.VehicleId == vehicleId && p.CompanyId == companyId && p.IsValid == true);
            if (isAssigned)
            {
                return ServiceResult.GetSuccessful("خودروی مورد نظر در لیست ناوگان این شرکت وجود دارد");
            }
            else
            {
                // Both the create and accept dates are stamped now, so the link counts as accepted
                // at once with no separate approval step. The rejection and deletion dates start
                // as null.
                CompanyVehicles newCompanyVehicle = new CompanyVehicles()
                {
                    VehicleId = vehicleId,
                    CompanyId = companyId,
                    CreateDate = DateTime.Now,
                    AcceptedDate = DateTime.Now,
                    RejectedDate = null,
                    DeletedByHolderDate = null,
                    Description = "درج شده توسط " + currentUser,
                    DeletedByNavyDate = null
                };

                db.CompanyVehicles.Add(newCompanyVehicle);
                // SaveChanges returns the number of rows written. Zero means the insert did not
                // persist, and no tracking entry is written in that case.
                var changes = db.SaveChanges();
                if (changes > 0)
                {
                    //save log
                    VehiclesTracking vt = new VehiclesTracking()
                    {
                        VehicleId = vehicleId,
                        State = 9,//addtoCompany
                        CreateDate = DateTime.Now,
                        RequestedByUsername = CurrentUser.CurrentUserInfo.UserName,
                        TransferToPlateNo = null,
                        ToDriverId = null,
                        ToCompanyId = companyId,
                        TransferToVIN = null,
                        TransferToVehcleId = null
                    };
                    // The tracking entry is saved through CVehicleTracking after the link is
                    // committed. Its outcome does not change the success result returned here.
                    await CVehicleTracking.SaveTracking(vt);

                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                }
                else
                {
                    return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
                }
            }
        }

        /// <summary>
        /// Adds a vehicle, identified by GUID, to the signed-in user's own company. Passing 0 as
        /// companyId makes AddVehicleToCompanyAsync resolve the company from the user name. Groups
        /// outside 6 and 7 that reach the default branch would keep companyId 0.
        /// </summary>
        public async static Task<ServiceResult> AddVehicleToCurrentCompanyByGuidAsync(string vehicleGuid)
        {
            int vehicleId = VehicleGuidToId(vehicleGuid);
            // VehicleGuidToId returns -1 for an unknown GUID. Valid ids start at 1, so testing for
            // values below 1 also rejects 0.
            if (vehicleId < 1)
            {
                return ServiceResult.GetUnSuccessful("کد خودروی ارسال شده نامعتبر است ");
            }

            return await AddVehicleToCompanyAsync(vehicleId, 0);
        }

        /// <summary>
        /// Asks the external technical-inspection service about a vehicle's plate and stores the
        /// outcome in SymfaStatusId and SymfaInqueryDate. Only the Ralmera customization has a
        /// service wired in. The listed customizations get a permission failure, and any other
        /// value gets the generic failure message.
        /// </summary>
        public async static Task<ServiceResult> UpdateSymfaStateAsync(int vehicleId)
        {
            ElrarelEntities db = DbInstance;
            // Loaded with tracking, unlike most lookups here, because the status fields are edited
            // and saved through this same context.
            Vehicles selectedVehicle = db.Vehicles.FirstOrDefault(p => p.VehicleId == vehicleId);
            if (selectedVehicle == null)
                return ServiceResult.GetUnSuccessful("خودرو مورد نظر یافت نشد - سیمفا");

            switch (SystemSettings.Customize)
            {
                case CustomizeEnums.Ralmera:
                    // PlateNo is nullable and .Value throws InvalidOperationException when it has
                    // no value, so the vehicle is expected to have a plate.
                    var ralmeraSericeRresult = await Customize.Ralmera.Services.RalmeraSymfaService.InquiryAsync(selectedVehicle.PlateNo.Value);
                    if (ralmeraSericeRresult.IsSuccessful)
                    {
                        Customize.Ralmera.Models.RalmeraSymfaModel symfaValue = (Customize.Ralmera.Models.RalmeraSymfaModel)ralmeraSericeRresult.ReturnValue;
                        // ValidTest "1" stores status 2. ValidTest "0" stores status 1, but only
                        // while the service reports itself as "Online". Any other combination
                        // writes nothing, and the result below still succeeds, showing the
                        // vehicle's previous date and status.
                        if (symfaValue.ValidTest == "1")
                        {
                            selectedVehicle.SymfaInqueryDate = DateTime.Now;
                            selectedVehicle.SymfaStatusId = 2;
                            db.SaveChanges();
                        }
                        else if (symfaValue.ValidTest == "0" && symfaValue.SymfaServiceStatus == "Online")
                        {
                            selectedVehicle.SymfaInqueryDate = DateTime.Now;
                            selectedVehicle.SymfaStatusId = 1;
                            db.SaveChanges();
                        }
                        // The title depends only on status 1 versus anything else. A vehicle left
                        // at an older status or at null is shown with the second title.
                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new { InquiryDate = selectedVehicle.SymfaInqueryDate, StateTitle = selectedVehicle.SymfaStatusId == 1 ? "نامعتبر" : "معاینه فنی عادی" });
                    }
                    else
                    {
                        // A failed inquiry is passed through unchanged, so the caller sees the
                        // service's own error.
                        return ralmeraSericeRresult;
                    }
                case CustomizeEnums.Fennodex:
                case CustomizeEnums.Zenritor:
                case CustomizeEnums.Baneh:
                case CustomizeEnums.Kashan:
                case CustomizeEnums.Taft:
                case CustomizeEnums.Eslamshahr:
                case CustomizeEnums.Babol:
                case CustomizeEnums.NotSet:
                    return ServiceResult.GetUnSuccessful("شما اجازه استفاده از این سرویس را ندارید");
                default:
                    return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);

            }

        }



        /// <summary>
        /// Adds a vehicle to a company when both are given as GUIDs. Both GUIDs are resolved before
        /// delegating. A malformed company GUID throws from Guid.Parse, while an unknown one
        /// returns a failure. The role checks in AddVehicleToCompanyAsync still apply: for groups 6
        /// and 7 the non-zero company id makes the call fail.
        /// </summary>
        public async static Task<ServiceResult> AddVehicleToCompanyByGuidAsync(string vehicleGuid, string companyGuid)
        {
            int vehicleId = VehicleGuidToId(vehicleGuid);
            if (vehicleId < 1)
            {
                return ServiceResult.GetUnSuccessful("کد خودروی ارسال شده نامعتبر است ");
            }

            ElrarelEntities db = DbInstance;
            Guid cGuid = Guid.Parse(companyGuid);
            var selectedCompany = db.Companies.AsNoTracking().FirstOrDefault(p => p.CompanyGUID == cGuid);
            if (selectedCompany == null)
            {
                return ServiceResult.GetUnSuccessful("کد شرکت ارسال شده نامعتبر است ");
            }

            return await AddVehicleToCompanyAsync(vehicleId, selectedCompany.CompanyId);
        }

        /// <summary>
        /// Only security group 6 gets ReadyToAdd set to true, with Message left null.
        /// CoSelectorVisible keeps its default of false in both branches, so the company selector
        /// is never shown by this method.
        /// </summary>
        public static CarEditAccess CheckIsAllowAddCompany()
        {
            CarEditAccess carEditAccess = new CarEditAccess();
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case 6: //company
                    carEditAccess.ReadyToAdd = true;
                    return carEditAccess;
                default:
                    carEditAccess.CoSelectorVisible = false;
                    carEditAccess.Message = "اجازه ثبت ناوگان برای شما وجود ندارد";
                    carEditAccess.ReadyToAdd = false;
                    return carEditAccess;
            }
        }

        /// <summary>
        /// Builds a filtered, distinct list of vehicles from the combined vehicle, company and
        /// driver view. An empty or whitespace plate and a companyId of 0 each mean that filter is
        /// skipped. When both are given they combine with AND. The query is deferred, so it runs
        /// against this method's context when the caller enumerates it.
        /// </summary>
        public static IQueryable VehiclesList(int companyId, string plateNo)
        {
            var db = DbInstance;
            IQueryable<vwVehiclesCompaniesDrivers> vehicles = db.vwVehiclesCompaniesDrivers.AsQueryable();
            if (!plateNo.IsNullOrEmptyOrWhiteSpace())
            {
                // The plate arrives as text and is compared as an integer, because PlateNo is
                // numeric in the view.
                int intPlateNo = plateNo.ToInt32();
                vehicles = vehicles.Where(p => p.PlateNo == intPlateNo);
            }
            if (companyId != 0)
            {
                vehicles = vehicles.Where(p => p.CompanyId == companyId);
            }

            // Distinct applies to the whole projected row. Rows from the view that differ only in
            // columns left out of this projection therefore collapse into one.
            return vehicles.Select(p => new
            {
                p.VehicleId,
                p.VehicleGUID,
                p.VIN,
                p.PlateNo,
                p.LicenseStatusId,
                p.System,
                style = p.StyleTip,
                p.Color,
                p.Model,
                UsageName = p.VehicleFriendlyUsageName,
                p.IsConfirmedByOperator,
                p.OwnerName,
                p.OwnerCellPhone,
                p.OwnerUserName,
                p.OwnerNationalCode,
                p.IsDeleted,
                p.CreatedDate,
                p.DocConfirmedByService,
                FuelType = p.FuelTypeTitle,
                p.StyleTip,
                p.AxelNo,
                p.WheelNo,
                p.Capacity,
                p.EnginNo,
                p.ChassisNo,
                p.CylinderNo,
                p.IssuePlace,
                p.InstallDate,
                p.RegYear,
                p.RegMonth,
                p.RegDay,
                p.DevDescribe,
                p.InternalCode,
                p.RequestByUser,
                p.DevCode,
                p.SymfaStatusTitle,
                p.GPS_IMEI,
                p.GPS_MobileNumber,
                p.DevDesc,
                p.SymfaInqueryDate,
                p.RequestedBy_OfficeUsername,
                p.MISPlate,
                CategoryId = p.CarCategoryId,
                p.DriverCnt,
                p.LicenseStatusTitle,
                p.CountDriversHasLic
            }).Distinct().AsQueryable();
        }

        /// <summary>
        /// Returns one vehicle projection by id, or null when there is none or when the query
        /// throws. FirstOrDefault runs the query inside the try, so database and translation errors
        /// are caught here.
        /// </summary>
        public static object GetById(int vehicleId)
        {
            try
            {
                var db = DbInstance;
                return db.vwVehicles
                    .Where(p => p.VehicleId == vehicleId)
                    .Select(p => new
                    {
                        p.VehicleId,
                        p.VIN,
                        p.PlateNo,
                        p.System,
                        style = p.StyleTip,
                        p.Color,
                        p.OwnerName,
                        p.OwnerUserName,
                        p.OwnerCellPhone,
                        UsageName = p.VehicleFriendlyUsageName,
                        p.Model,
                        OnePlateNo = p.PlateNo.ToString().Substring(0, 2),
                        TwoPlateNo = p.PlateNo.ToString().Substring(2, 2),
                        ThreePlateNo = p.PlateNo.ToString().Substring(4, 3),
                        IranPlateNo = p.PlateNo.ToString().Substring(7, 2)
                    }).FirstOrDefault();
            }
            catch (Exception)
            {

                return null;
            }

        }

        /// <summary>
        /// Returns a deferred query of the CompanyId values from company requests for a vehicle,
        /// exposed under the name Types. Because nothing is enumerated inside the try, database
        /// errors surface when the caller iterates the result, not in the catch below.
        /// </summary>
        public static object GetLicenseOwnersByVehicleId(int vehicleId)
        {
            try
            {
                var db = DbInstance;
                return db.VehicleRequestsCompany.Where(p => p.VehicleId == vehicleId).Select(p => new { Types = p.CompanyId });
            }
            catch (Exception)
            {

                return null;
            }
        }

        /// <summary>
        /// Every view row with this plate, deleted ones included, returned as a deferred query.
        /// </summary>
        public static IQueryable GetByPlate(int plate)
        {
            var db = DbInstance;
            var drivers = db.vwVehicles.AsQueryable().Where(p => p.PlateNo == plate);
            return drivers;
        }

        
        /// <summary>
        /// Returns vehicle state history from one of two views. When isDeleted is 1, it reads the
        /// deleted-state view limited to StateId 3 and ignores createDate. Otherwise it reads the
        /// general state view and filters on createDate only when it has a value. A plateNo of 0
        /// disables the plate filter in both branches, and the two branches return different
        /// element types behind the non-generic IQueryable.
        /// </summary>
        public static IQueryable GetVehicleState(DateTime? createDate, int plateNo, int isDeleted)
        {
            var db = DbInstance;
            IQueryable<vwVehicleState> vehiclesState;
            if (isDeleted==1)
            {
                IQueryable<vwVehicleState_Deleted> vehicleDeleted = db.vwVehicleState_Deleted.AsQueryable();
                vehicleDeleted = vehicleDeleted.Where(p => p.StateId==3);
                if (plateNo != 0)
                {
                    vehicleDeleted = vehicleDeleted.Where(p => p.PlateNo == plateNo);
                }
                return vehicleDeleted;
            }
            else
            {
                vehiclesState = db.vwVehicleState.AsQueryable();
                if (createDate.HasValue)
                {
                   // This is exact equality on the stored value, so a createDate that includes a
                   // time of day only matches rows stamped at that exact moment.
                   vehiclesState =  vehiclesState.Where(p => p.CreateDate == createDate);    
                }
                if (plateNo != 0)
                {
                    vehiclesState = vehiclesState.Where(p => p.PlateNo == plateNo);
                }

                return vehiclesState;
            }

        }



        /// <summary>
        /// Looks up a vehicle by plate and VIN with no per-user access check and returns a short
        /// summary. If no undeleted vehicle matches and guest licensing plus the UTCMS cartable
        /// service are both enabled, it first tries to import the license by plate. It then checks,
        /// in order: found, not deleted, and a validated license unless
        /// VehiclesAccess_AllowWithoutLicensing is set.
        /// </summary>
        public async static Task<ServiceResult> InquiryPlateVinInfoWithNoAccessCheckAsync(int plateNo, string vin)
        {

            ElrarelEntities db = DbInstance;

            if (!db.Vehicles.Any(p => p.PlateNo == plateNo && p.VIN == vin && p.IsDeleted != true))
            {
                // The import is keyed by plate only, so it can bring in a record whose VIN still
                // differs from the one asked for. The lookup below then fails with the
                // not-registered message.
                if (SystemSettings.DbSettingItems.GuestLicense_Accept && SystemSettings.DbSettingItems.UtcmsCartableServiceIsEnable)
                {
                    var importResult = await Utcms.Services.LmsManager.Cartable_ImportVehicleLicenseByPlateNoFromAsync(plateNo);
                    if (!importResult.IsSuccessful)
                    {
                        return importResult;
                    }
                }
            }

            // The lookup does not exclude deleted rows, so a deleted vehicle is found here and
            // reported as deleted by the next check rather than as unknown.
            var selectedVehicle = db
                .vwVehicles
                .AsNoTracking()
                .FirstOrDefault(p => p.PlateNo == plateNo
                    && p.VIN == vin);

            if (selectedVehicle == null)
            {
                return ServiceResult.GetUnSuccessful("خودرویی با این مشخصات دراین سامانه ثبت نشده است. در صورتیکه از پلاک وین خود اطمینان دارید ، نسبت به ثبت درخواست پروانه فعالیت در سامانه UTCMS اقدام نمایید یا از منوی مدیریت ناوگان نسبت به ثبت خودروی مهمان اقدام نمایید.");
            }
            else if (selectedVehicle.IsDeleted.HasValue && selectedVehicle.IsDeleted.Value)
            {
                return ServiceResult.GetUnSuccessful("خودروی مورد نظر از سامانه حذف  شده است");
            }
            else if (!SystemSettings.DbSettingItems.VehiclesAccess_AllowWithoutLicensing && selectedVehicle.LicenseStatusId != (int)LicenseVehicleStatusEnum.Validated)
            {
                return ServiceResult.GetUnSuccessful("خودروی مورد نظر دارای پروانه فعالیت معتبر نمی باشد");
            }
            else
            {
                var result = new
                {
                    selectedVehicle.VehicleGUID,
                    selectedVehicle.PlateNo,
                    selectedVehicle.VIN,
                    selectedVehicle.System,
                    selectedVehicle.Color,
                    selectedVehicle.StyleTip,
                    selectedVehicle.OwnerName,
                    selectedVehicle.CarCategoryTitle,
                    selectedVehicle.LicenseStatusTitle,
                    selectedVehicle.MISPlate
                };
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);
            }
        }

        /// <summary>
        /// Plate-only version of the inquiry above, with the same import step and the same order of
        /// checks. When several view rows share the plate, FirstOrDefault picks whichever the
        /// database returns first, and only that row is checked for deletion and license.
        /// </summary>
        public async static Task<ServiceResult> InquiryPlateVinInfoWithNoAccessCheckAsync(int plateNo)
        {
            ElrarelEntities db = DbInstance;
            
            if (!db.Vehicles.Any(p => p.PlateNo == plateNo && p.IsDeleted != true))
            {
                if (SystemSettings.DbSettingItems.GuestLicense_Accept && SystemSettings.DbSettingItems.UtcmsCartableServiceIsEnable)
                {
                    var importResult = await Utcms.Services.LmsManager.Cartable_ImportVehicleLicenseByPlateNoFromAsync(plateNo);
                    if (!importResult.IsSuccessful)
                    {
                        return importResult;
                    }
                }
            }

            var selectedVehicle = db.vwVehicles.AsNoTracking().FirstOrDefault(p => p.PlateNo == plateNo);
            if (selectedVehicle == null)
            {
                return ServiceResult.GetUnSuccessful("خودرویی با این مشخصات دراین سامانه ثبت نشده است. در صورتیکه از پلاک وین خود اطمینان دارید ، نسبت به ثبت درخواست پروانه فعالیت در سامانه UTCMS اقدام نمایید یا از منوی مدیریت ناوگان نسبت به ثبت خودروی مهمان اقدام نمایید.");
            }
            else if (selectedVehicle.IsDeleted.HasValue && selectedVehicle.IsDeleted.Value)
            {
                return ServiceResult.GetUnSuccessful("خودروی مورد نظر از سامانه حذف (غیرفعال) شده است");
            }
            else if (!SystemSettings.DbSettingItems.VehiclesAccess_AllowWithoutLicensing && selectedVehicle.LicenseStatusId != (int)LicenseVehicleStatusEnum.Validated)
            {
                return ServiceResult.GetUnSuccessful("خودروی مورد نظر دارای پروانه فعالیت معتبر نمی باشد");
            }
            else
            {
                var result = new
                {
                    selectedVehicle.VehicleGUID,
                    selectedVehicle.PlateNo,
                    selectedVehicle.VIN,
                    selectedVehicle.System,
                    selectedVehicle.Color,
                    selectedVehicle.StyleTip,
                    selectedVehicle.OwnerName,
                    selectedVehicle.CarCategoryTitle,
                    selectedVehicle.LicenseStatusTitle,
                    selectedVehicle.MISPlate
                };
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);
            }
        }

        /// <summary>
        /// Lists summaries of the vehicles the current user may access. The access service supplies
        /// the allowed ids for the plate, and the view is filtered to those ids with Contains. The
        /// query stays deferred and runs when the caller enumerates it.
        /// </summary>
        public async static Task<IQueryable> CurrentUserVehiclesListAsync(int plateNo = 0)
        {
            var db = DbInstance;
            List<int> ids = Security.Services.VehiclesAccessService.GetCurrentUserVehicleAccessIdsByPlate(false, false, "", plateNo);

            return db.vwVehicles.AsNoTracking()
                .Where(p => ids.Contains(p.VehicleId))
                .Select(p => new
                {
                    p.VehicleGUID,
                    p.PlateNo,
                    p.VIN,
                    p.System,
                    p.Color,
                    p.StyleTip,
                    p.OwnerName,
                    p.CarCategoryTitle,
                    p.LicenseStatusTitle,
                    p.CarUsageTitle,
                    p.MISPlate,
                    p.CreatedDate
                }).AsQueryable();
        }

        /// <summary>
        /// Decides whether the current user may use any service for a plate and returns the first
        /// permitted vehicle's summary. After the optional UTCMS import, all rows for the plate are
        /// loaded into memory. Deleted rows are dropped, and unvalidated ones too when licensing is
        /// required. The allowed ids come either from those remaining rows or from the access
        /// service, and an empty id list ends in a permission failure.
        /// </summary>
        public async static Task<ServiceResult> ValidateAccessPlateForAnyProductAsync(int plateNo, int companyId = 0, int driverId = 0, bool getDriverAssignments = false)
        {

            var db = DbInstance;

            if (!db.Vehicles.Any(p => p.PlateNo == plateNo && p.IsDeleted != true))
            {
                if (SystemSettings.DbSettingItems.GuestLicense_Accept && SystemSettings.DbSettingItems.UtcmsCartableServiceIsEnable)
                {
                    var importResult = await Utcms.Services.LmsManager.Cartable_ImportVehicleLicenseByPlateNoFromAsync(plateNo);
                    if (!importResult.IsSuccessful)
                    {
                        return importResult;
                    }
                }
            }

            var selectedPlates = db.vwVehicles.AsNoTracking()
                .Where(p => p.PlateNo == plateNo)
                .ToList();

            // No row at all means the plate is unknown, even after the import attempt.
            if (selectedPlates.Count == 0)
            {
                return ServiceResult.GetUnSuccessful("خودرویی با این مشخصات دراین سامانه ثبت نشده است. در صورتیکه از صحت پلاک وارد شده اطمینان دارید ، نسبت به ثبت درخواست پروانه فعالیت در سامانه UTCMS اقدام نمایید یا از منوی مدیریت ناوگان نسبت به ثبت خودروی مهمان اقدام نمایید.");
            }
            else if (!selectedPlates.Any(p => !p.IsDeleted.GetValueOrDefault()))
            {
                return ServiceResult.GetUnSuccessful("خودروی مورد نظر از سامانه حذف (غیرفعال) شده است");
            }
            else
            {
                selectedPlates.RemoveAll(p => p.IsDeleted.GetValueOrDefault());
                if (!SystemSettings.DbSettingItems.VehiclesAccess_AllowWithoutLicensing)
                {
                    // With licensing required, only rows with a validated license stay in the
                    // list. The check below then fails exactly when this leaves the list empty.
                    selectedPlates.RemoveAll(p => p.LicenseStatusId != (int)LicenseVehicleStatusEnum.Validated);
                }

                if (!SystemSettings.DbSettingItems.VehiclesAccess_AllowWithoutLicensing && !selectedPlates.Any(p => p.LicenseStatusId == (int)LicenseVehicleStatusEnum.Validated))
                {
                    return ServiceResult.GetUnSuccessful("خودروی مورد نظر دارای پروانه فعالیت معتبر نمی باشد");
                }
                else
                {
                    List<int> ids = new List<int>();
                    // Under the all-to-all setting, or for a company user (group 6) when companies
                    // may reach all vehicles, every remaining row for the plate is allowed without
                    // asking the access service. A plate of 0 always goes to the service.
                    if ((SystemSettings.DbSettingItems.VehiclesAccess_AllToAll || (CurrentUser.CurrentUserInfo.SecurityGroupId == 6 && SystemSettings.DbSettingItems.VehiclesAccess_CompaniesToAll)) && plateNo != 0)
                    {
                        foreach (var item in selectedPlates)
                        {
                            ids.Add(item.VehicleId);
                        }
                    }
                    else
                    {
                        // The service result does not pass through the deleted and license filters
                        // above, which only apply to the ids taken from selectedPlates.
                        ids = Security.Services.VehiclesAccessService.GetCurrentUserVehicleAccessIdsForAnyProductByPlate(plateNo, companyId, driverId);
                    }


                    if (ids.Count == 0)
                    {
                        return ServiceResult.GetUnSuccessful("این کاربر مجاز به اخذ خدمات برای این خودرو نیست");
                    }
                    // The first view row whose id is allowed becomes the result. The ids list is
                    // non-empty here, but the row is not re-checked for deletion at this step.
                    var selectedVehicle = db.vwVehicles.AsNoTracking().FirstOrDefault(p => ids.Contains(p.VehicleId));
                    var result = new
                    {
                        selectedVehicle.VehicleGUID,
                        selectedVehicle.PlateNo,
                        selectedVehicle.VIN,
                        selectedVehicle.System,
                        selectedVehicle.Color,
                        selectedVehicle.StyleTip,
                        selectedVehicle.OwnerName,
                        selectedVehicle.CarCategoryTitle,
                        selectedVehicle.LicenseStatusTitle,
                        selectedVehicle.MISPlate
                    };
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);
                }
            }
        }

        /// <summary>
        /// Removes a vehicle given by GUID. An unknown GUID returns "not found", and a malformed
        /// one throws from Guid.Parse.
        /// </summary>
        public static async Task<ServiceResult> RemoveVehicleByVehicleGUIDAsync(string vehicleGUID)
        {
            int vehicelId = VehicleGuidToId(vehicleGUID);
            if (vehicelId == -1)
            {
                return ServiceResult.GetUnSuccessful("خودروی مورد نظر یافت نشد");
            }

            return await RemoveVehicleByVehicleIdAsync(vehicelId);
        }

        /// <summary>
        /// Soft-deletes a vehicle with effects that depend on the caller's security group. Groups 1
        /// and 2 cascade over all company links, driver links, company requests and validated
        /// licenses. Group 6 removes only its own company's links and cascades further only when it
        /// owns the vehicle. Group 7 and the listed restricted groups are refused, and any other
        /// group reaches SaveChanges with nothing staged and still gets the success message.
        /// </summary>
        public static async Task<ServiceResult> RemoveVehicleByVehicleIdAsync(int vehicleId)
        {
            ElrarelEntities db = DbInstance;
            Vehicles selectedVehicle = db.Vehicles.FirstOrDefault(p => p.VehicleId == vehicleId);

            if (selectedVehicle == null)
            {
                return ServiceResult.GetUnSuccessful("خودرویی با این مشخصات یافت نشد !");
            }
            // A vehicle already flagged as deleted is refused, so removal runs once per deletion.
            // A null flag counts as not deleted.
            if (selectedVehicle.IsDeleted.HasValue && selectedVehicle.IsDeleted.Value)
            {
                return ServiceResult.GetUnSuccessful("این خودرو  قبلا حذف شده است !");
            }


            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case 1:
                case 2:
                    selectedVehicle.IsDeleted = true;
                    // addVehicleState calls SaveChanges on this same context, so the IsDeleted
                    // flag set just above is written together with the state row. Later edits are
                    // saved by the next addVehicleState call or by the final SaveChanges, so the
                    // cascade is committed in several steps rather than one.
                    addVehicleState(db, vehicleId, VehicleStateTypes.VehicleDeleted);

                    var companyVehicles = db.CompanyVehicles.Where(p => p.VehicleId == vehicleId).ToList();
                    foreach (var item in companyVehicles)
                    {
                        item.IsDeleted = true;
                        item.DeletedByAdminDate = DateTime.Now;
                    }
                    addVehicleState(db, vehicleId, VehicleStateTypes.RemovedCompanyVehicle);

                    var drivers = db.VehicleDrivers.Where(p => p.VehicleId == vehicleId).ToList();
                    foreach (var item in drivers)
                    {
                        item.IsDeleted = true;
                        item.DeletedByAdminDate = DateTime.Now;
                    }

                    var vehiclesRequest = db.VehicleRequestsCompany.Where(p => p.VehicleId == vehicleId).ToList();
                    foreach (var item in vehiclesRequest)
                    {
                        item.IsDeleted = true;
                    }

                    // Only validated licenses are touched. Each one is set to Revoked and flagged
                    // as deleted, and licenses in any other status keep their values.
                    var licenses = db.Licensing.Where(p => p.VehicleId == vehicleId && p.LicenseStatusId == (int)LicenseVehicleStatusEnum.Validated).ToList();
                    foreach (var item in licenses)
                    {
                        item.LicenseStatusId = (int)LicenseVehicleStatusEnum.Revoked;
                        item.IsDeleted = true;
                    }
                    break;
                case 6:
                    // A company user must map to a Companies row through the login name. Otherwise
                    // nothing is changed and a failure is returned.
                    var company = db.Companies.AsNoTracking().FirstOrDefault(p => p.UserName == CurrentUser.CurrentUserInfo.UserName);
                    if (company == null)
                    {
                        return ServiceResult.GetUnSuccessful("شرکت مرتبط با این نام کاربری یافت نشد");
                    }

                    // Ownership is decided by the vehicle's OwnerUserName matching the login name.
                    // Only an owning company deletes the vehicle itself along with its drivers,
                    // requests and validated licenses.
                    if (selectedVehicle.OwnerUserName == CurrentUser.CurrentUserInfo.UserName)
                    {
                        selectedVehicle.IsDeleted = true;
                        addVehicleState(db, vehicleId, VehicleStateTypes.VehicleDeleted);

                        var driversVehicle = db.VehicleDrivers.Where(p => p.VehicleId == vehicleId).ToList();
                        foreach (var item in driversVehicle)
                        {
                            item.IsDeleted = true;
                            item.DeletedByAdminDate = DateTime.Now;
                        }

                        var vehicleReqest = db.VehicleRequestsCompany.Where(p => p.VehicleId == vehicleId).ToList();
                        foreach (var item in vehicleReqest)
                        {
                            item.IsDeleted = true;
                        }

                        var licenseserv = db.Licensing.Where(p => p.VehicleId == vehicleId && p.LicenseStatusId == (int)LicenseVehicleStatusEnum.Validated).ToList();
                        foreach (var item in licenseserv)
                        {
                            item.LicenseStatusId = (int)LicenseVehicleStatusEnum.Revoked;
                            item.IsDeleted = true;
                        }
                    }

                    // The company's own links are removed whether or not it owns the vehicle. They
                    // are stamped with DeletedByHolderDate, while admins stamp DeletedByAdminDate.
                    // Links to other companies are left alone.
                    var companyVehicle = db.CompanyVehicles.Where(p => p.VehicleId == vehicleId && p.CompanyId == company.CompanyId).ToList();
                    foreach (var item in companyVehicle)
                    {
                        item.IsDeleted = true;
                        item.DeletedByHolderDate = DateTime.Now;
                    }
                    addVehicleState(db, vehicleId, VehicleStateTypes.RemovedCompanyVehicle);

                    break;

                case 7:
                    return ServiceResult.GetUnSuccessful("امکان حذف مستقیم خودرو توسط شما وجود ندارد. با پشتیبانی تماس بگیرید");
                case 5: //harim
                case 9: //holder
                case 10: //territory
                case 11: //bank
                case 12: //anbar
                case 13: //clerk
                case 14: //guest
                case 15: //faraja
                    return ServiceResult.GetUnSuccessful(Share.Const.MESSAGE_UN_Authorize);
                default:
                    break;
            }
            // Saves whatever is still pending after the last addVehicleState call, such as the
            // driver, request and license edits.
            db.SaveChanges();
            return ServiceResult.GetSuccessful("عملیات با موفقیت انجام شد");
        }

        /// <summary>
        /// Clears the vehicle's deleted flag only. Company links, driver links, requests and
        /// revoked licenses keep the state that removal left them in. Vehicles whose flag is false
        /// or null are refused as not deleted.
        /// </summary>
        public async static Task<ServiceResult> RecoverVehicleByVehicleIdAsync(int vehicleId)
        {
            var db = DbInstance;
            var selectedVehicle = db.Vehicles.FirstOrDefault(p => p.VehicleId == vehicleId);
            if (selectedVehicle == null)
            {
                return ServiceResult.GetUnSuccessful("خودرویی با این مشخصات یافت نشد !");
            }
            if (selectedVehicle.IsDeleted != true)
            {
                return ServiceResult.GetUnSuccessful("این خودرو  قبلا حذف نشده است !");
            }
            selectedVehicle.IsDeleted = false;
            db.SaveChanges();
            return ServiceResult.GetSuccessful("عملیات با موفقیت انجام شد");
        }

        /// <summary>
        /// Appends a state history row for the vehicle and saves at once on the caller's context.
        /// Any changes already pending in that context are committed in the same SaveChanges.
        /// </summary>
        private static void addVehicleState(ElrarelEntities ctx, int vehicleID, Share.VehicleStateTypes state)
        {
            var newState = new VehicleState();
            newState.VehicleId = vehicleID;
            newState.State = Convert.ToInt32(state);
            newState.CreateDate = DateTime.Now;
            ctx.VehicleState.Add(newState);
            ctx.SaveChanges();

        }

        /// <summary>
        /// A deactivation record with no ActiveDate is still open, so this lists vehicles that are
        /// deactivated now.
        /// </summary>
        public static IQueryable GetListDeActiveVehicles()
        {
            var db = DbInstance;
            var netDriver = db.vwDeActiveVehicles.Where(p => p.ActiveDate == null);
            return netDriver.AsQueryable();
        }

        #region Active/DeActive
        /// <summary>
        /// Deactivation history is kept as rows. A vehicle is inactive while it has a row with a
        /// null ActiveDate, and reactivation stamps that date instead of deleting the row. If no
        /// open row exists, a failure is returned. A save that writes nothing returns the unchanged
        /// message.
        /// </summary>
        public static ServiceResult ActiveVehicle(int vehicleId)
        {
            var db = DbInstance;

            var d = db.DeActiveVehicles.FirstOrDefault(p => p.VehicleId == vehicleId && p.ActiveDate == null);

            if (d == null)
            {
                return ServiceResult.GetUnSuccessful("خودروی غیر فعال با مشخصات مذکور وجود ندارد ");
            }
            else
            {
                d.ActiveDate = DateTime.Now;

                int res = db.SaveChanges();
                if (res == 0)
                    return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_Changed);
                else
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);


            }
        }

        /// <summary>
        /// Opens a new deactivation record for the vehicle that matches both VIN and plate. The
        /// lookup does not filter on the deleted flag, so deleted vehicles can be deactivated too.
        /// </summary>
        public static ServiceResult DeActiveVehicle(string vin, int plateNo)
        {
            var db = DbInstance;

            var vehicle = db.Vehicles.FirstOrDefault(p => p.VIN == vin && p.PlateNo == plateNo);
            if (vehicle == null)
                return ServiceResult.GetUnSuccessful("خودرویی با مشخصات وارد شده در سامانه وجود ندارد");
            else
            {
                // Only one open record is allowed per vehicle. A second deactivation is refused
                // until ActiveVehicle closes the current one.
                var deactive = db.DeActiveVehicles.FirstOrDefault(p => p.VehicleId == vehicle.VehicleId && p.ActiveDate == null);
                if (deactive != null)
                {
                    return ServiceResult.GetUnSuccessful("این خورو در سیستم غیر فعال میباشد و نمیتوانید دوباره غیر فعال کنید");
                }
                DeActiveVehicles newVehicle = new DeActiveVehicles()
                {
                    VehicleId = vehicle.VehicleId,
                    DeActiveDate = DateTime.Now
                };
                db.DeActiveVehicles.Add(newVehicle);

                int res = db.SaveChanges();
                if (res == 0)
                    return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
                else
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }

        }

        /// <summary>
        /// Same deactivation as the VIN and plate version, but addressed by vehicle id. The id is
        /// only confirmed to exist before the open-record check and the insert.
        /// </summary>
        public static ServiceResult DeActiveVehicle(int vehicleId)
        {
            var db = DbInstance;

            var vehicle = db.Vehicles.FirstOrDefault(p => p.VehicleId == vehicleId);
            if (vehicle == null)
                return ServiceResult.GetUnSuccessful("خودرویی با مشخصات وارد شده در سامانه وجود ندارد");
            else
            {
                // The open-record check uses the id passed in directly, which equals the found
                // vehicle's id.
                var deactive = db.DeActiveVehicles.FirstOrDefault(p => p.VehicleId == vehicleId && p.ActiveDate == null);
                if (deactive != null)
                {
                    return ServiceResult.GetUnSuccessful("این خورو در سیستم غیر فعال میباشد و نمیتوانید دوباره غیر فعال کنید");
                }
                DeActiveVehicles newVehicle = new DeActiveVehicles()
                {
                    VehicleId = vehicleId,
                    DeActiveDate = DateTime.Now
                };
                db.DeActiveVehicles.Add(newVehicle);

                int res = db.SaveChanges();
                if (res == 0)
                    return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
                else
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }

        }


        #endregion
    }
}
