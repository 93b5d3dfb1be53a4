/*
 * Static helpers behind driver pages. They filter driver-licensing views by the signed-in user's
 * security group, and they query an external license-inquiry service by national code, turning its
 * coded replies into readable text. They also print license cards through a customize-service
 * proxy and record driver–vehicle link requests by stamping accept, reject or delete dates. Each
 * data method takes one fresh ElrarelEntities from DbInstance and keeps it for both its reads and
 * its save, so an entity is saved by the context that loaded it. Results come back as
 * ServiceResult objects or as unexecuted IQueryable filters for the caller to run.
 */
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.Utcms.Services;
using System.Data.Entity;
using Elrarel.Customize.Ralmera.Logic.Services;
using Elrarel.Utcms;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Share.Extensions;
using Elrarel.Web.Share;

namespace Elrarel.Web.Controllers.CControllers
{
    public partial class CDriver
    {
        /// <summary>
        /// Expression-bodied property, so every read builds a new context. Each method reads it
        /// once into a local and reuses that local, because a second read would give a context that
        /// does not track entities loaded by the first.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();
        #region مشاهده لیست تمدید کنندگان پروانه های رانندگی

        /// <summary>
        /// Builds but does not run a filter over vwDriverLicensingList; the caller enumerates the
        /// returned IQueryable. Filters stack with AND in this order: security-group scope,
        /// requested status, new-or-renewal flag, then national code.
        /// </summary>
        public static async Task<IQueryable> LicensingListAsync(string nationalCode, int licenseStatusId, int isNewLic)
        {
            var db = DbInstance;
            var q = db.vwDriverLicensingList.AsQueryable();

            #region محدودیت دسترسی بر اساس وضعیت پروانه

            // Status ids the current user may see for the driver-licensing type. The set scopes
            // administrators' rows and also decides whether a requested status is honoured further
            // down.
            var accessStatusIds = await CUserAccessControl.AccessLicenseStatuseIdsAsync(
                (int)DriverLicensingTypes.DriverLicensing);
            var secGroupId = CurrentUser.CurrentUserInfo.SecurityGroupId;
            // Administrators see only rows whose status is in their allowed set, driver agents
            // only rows with their own user name, and company users only rows whose company user
            // name is theirs. Any other group passes through this switch unfiltered.
            switch (secGroupId)
            {
                case (int)SecurityGroupTypes.Administrator:
                case (int)SecurityGroupTypes.AdministratorUnit:
                    q = q.Where(p => accessStatusIds.Contains((int)p.LicenseStatusId));
                    break;

                case (int)SecurityGroupTypes.DriverAgent:
                    q = q.Where(p => p.UserName == CurrentUser.CurrentUserInfo.UserName);
                    break;

                case (int)SecurityGroupTypes.CompanyUser:
                    q = q.Where(p => p.CompanyUserName == CurrentUser.CurrentUserInfo.UserName);
                    break;
            }

            var state = CurrentUser.CurrentUserInfo.SecurityGroupId;
            // Second pass narrows the list to one requested status. For administrators a status
            // outside the allowed set is ignored, e.g. allowed {2,3} with licenseStatusId 5 leaves
            // the list unfiltered by status rather than empty. The next case compares the group id
            // against a UserCompanyUnitCapacities value and filters on any positive status.
            switch (state)
            {
                case (int)SecurityGroupTypes.Administrator:
                case (int)SecurityGroupTypes.AdministratorUnit:
                    if (accessStatusIds.Contains(licenseStatusId))
                        q = q.Where(p => p.LicenseStatusId == licenseStatusId);
                    break;
                case (int)UserCompanyUnitCapacities.OshanGateWayUser:
                    if (licenseStatusId > 0)
                        q = q.Where(p => p.LicenseStatusId == licenseStatusId);
                    break;
            }

            #endregion

            // isNewLic works as three cases: zero or negative applies no filter, 1 keeps rows with
            // IsNewLicense true, and any other positive value such as 2 keeps rows with
            // IsNewLicense false.
            if (isNewLic > 0)
            {
                var boolIsNewLic = isNewLic == 1;
                q = q.Where(p => p.IsNewLicense == boolIsNewLic);
            }

            // A blank or whitespace national code skips this filter; otherwise the match is exact.
            if (!nationalCode.IsNullOrEmptyOrWhiteSpace()) q = q.Where(p => p.NationalCode == nationalCode);

            return q;
        }

        #endregion

        #region تابع استعلام از سایت وزارت کشور
        /// <summary>
        /// تابع استعلام از سایت وزارت کشور
        /// </summary>
        /// <param name="driverLicenseId"> شماره شناسایی متقاضی</param>
        /// <returns></returns>
        public static async Task<ServiceResult> InquiryUTCMS(int driverLicenseId)
        {
            var db = DbInstance;

            // The lookup runs outside the try, so a database error here propagates to the caller
            // instead of becoming an unsuccessful result.
            var driverLicense = await db.DriverLicensing.Where(x => x.DriverLicenseId == driverLicenseId).FirstOrDefaultAsync();
            if (driverLicense == null)
            {
                return ServiceResult.GetUnSuccessful("درخواست مورد نظر یافت نشد", null, "پيام سيستم");
            }


            try
            {
                // Any exception from the remote inquiry, or from reading a null reply, is turned
                // into a generic error result by the catch below.
                var inquiryResult = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(driverLicense.NationalCode);


                if (inquiryResult.IsSucceed)
                {
                    // The message is HTML: the status text mapped by LmsServices and the expiry
                    // date, separated by a br tag, placed in the result's data.
                    var result = "";
                    result += "وضعیت پروانه :" + LmsServices.RetUtmsLicenseStatus(inquiryResult.LicenseStatus) + "<br/>";
                    result += "تاریخ انقضا : " + inquiryResult.ExpireDateShamsi;

                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result, "پيام سيستم");
                }

                // A reply with IsSucceed false is reported as no license being registered for this
                // national code.
                return ServiceResult.GetUnSuccessful("پروانه ای برای این کد ملی ثبت نشده است", null, "پيام سيستم");
            }
            catch (Exception)
            {
                return ServiceResult.GetUnSuccessful("خطا در دریافت اطلاعات", null, "پيام سيستم");
            }
        }

        #endregion

        #region تابع استعلام عمومی از سایت وزارت کشور
        /// <summary>
        /// تابع استعلام عمومی از سایت وزارت کشور
        /// </summary>
        /// <param name="driverLicenseId"> شماره شناسایی متقاضی</param>
        /// <returns></returns>
        public static async Task<ServiceResult> InquiryUtcmsWithTranslatAsync(int driverLicenseId)
        {
            try
            {
                var db = DbInstance;
                // Synchronous lookup. A missing row and any exception both yield the same generic
                // unsuccessful result, so the caller cannot tell them apart.
                var lic = db.DriverLicensing.FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);
                if (lic == null)
                {
                    return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم");
                }

                // Only the national code is taken from the row; the inquiry and formatting are
                // shared with the GUID and national-code variants.
                return await InquiryUtcmsWithTranslateViaNationalCodeAsync(lic.NationalCode);
            }
            catch (Exception)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم");
            }
        }
        #endregion

        public static async Task<ServiceResult> InquiryUtcmsWithTranslateByGUIDAsync(string driverLicenseGUID)
        {
            try
            {
                var db = DbInstance;
                // Guid.Parse throws on a null or malformed string; the catch logs it through
                // ElmahLog and returns the generic failure.
                var guid = Guid.Parse(driverLicenseGUID);
                // AsNoTracking, since the entity is only read for its national code.
                var lic = db.DriverLicensing.AsNoTracking().FirstOrDefault(p => p.DriverLicenseGUID == guid);
                if (lic == null)
                {
                    return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم");
                }

                return await InquiryUtcmsWithTranslateViaNationalCodeAsync(lic.NationalCode);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم");
            }
        }

        /// <summary>
        /// Unlike InquiryUTCMS, IsSucceed is not checked here: the translated fields are built from
        /// whatever the reply holds and returned in the result's data. Only a thrown exception
        /// gives an unsuccessful result.
        /// </summary>
        public static async Task<ServiceResult> InquiryUtcmsWithTranslateViaNationalCodeAsync(string nationalCode)
        {
            try
            {
                var inquiryResult = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(nationalCode);

                // ExpireDateShamsi becomes a has/has-not flag, while UtcmsDateRemaining carries
                // the actual date or an unknown placeholder. Coded province, status and
                // request-type values pass through LmsServices lookups, and the newline members
                // hold the literal text br between field groups.
                var result = new
                {
                    ExpireDateShamsi = !inquiryResult.ExpireDateShamsi.IsNullOrEmptyOrWhiteSpace() ? "دارد" : "ندارد",
                    UtcmsDateRemaining = inquiryResult.ExpireDateShamsi.IsNullOrEmptyOrWhiteSpace() ? "نامشخص" : inquiryResult.ExpireDateShamsi,
                    LicenseCodeMapperProvinceCity = LmsServices.RetUtmsCodeMapperProvinceCity(inquiryResult.LicenseCodeMapper),
                    LicenseStatus = LmsServices.RetUtmsLicenseStatus(inquiryResult.LicenseStatus),
                    LicenseNumber = inquiryResult.LicenseNumber.IsNullOrEmptyOrWhiteSpace() ? "نامشخص" : inquiryResult.LicenseNumber,
                    LicenseCodeMapper = inquiryResult.LicenseCodeMapper,
                    newline1 = "br",
                    LicenseTrackingCode = inquiryResult.LicenseTrackingCode,
                    newline2 = "br",
                    RequestType = LmsServices.RetUtmsRequestType(inquiryResult.RequestType),
                    RequestStatus = LmsServices.RetUtmsLicenseStatus(inquiryResult.RequestStatus),
                    RequestCodeMapperProvinceCity = LmsServices.RetUtmsCodeMapperProvinceCity(inquiryResult.RequestCodeMapper),
                    RequestCodeMapper = inquiryResult.RequestCodeMapper,
                    newline3 = "br",
                    RequestTrackingCode = inquiryResult.RequestTrackingCode,
                    newline4 = "br",
                    RequestRejectDescription = inquiryResult.RequestRejectDescription
                };

                // The anonymous object is serialized, so the caller receives a JSON string rather
                // than an object.
                var output = result.ToJson(false);

                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, output, "پيام سيستم");
            }
            catch (Exception)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم");
            }
        }

        #region چاپ کارت پروانه برای راننده

        public async static Task<ServiceResult> PrintLicensingCertByGUIDAsync(string guid)
        {
            // The certificate is produced remotely for the driver-licensing type and the given
            // GUID. The proxy's ServiceResult is returned unchanged, and exceptions are not caught
            // here.
            var client = CustomizeServices.NewProxy();
            var licensingCert = await client.PrintToLicensingCertByGUIDAsync(
                (int)DriverLicensingTypes.DriverLicensing, guid);
            return licensingCert;
        }

        #endregion

        /// <summary>
        /// تابع بر رسی میزان دسترسی جهت مشاهده زیر ساخت
        /// </summary>
        /// <returns></returns>
        public static async Task<ServiceResult> ValidateCurrentUserInfoAsync()
        {

            var user = CurrentUser.CurrentUserInfo;
            // The decision rests only on the current user's security group id, passed on to
            // CustomizeServices.
            var res = await CustomizeServices.UserValidateReturnClassAsync(user.SecurityGroupId);
            return res;


        }

        #region درخواست های راننده
        public static async Task<object> GetCurrentUserDriverVehicleRequestsAsync()
        {
            // Creates an instance and awaits its GetVehicles with no arguments.
            return await new CDriver().GetVehicles();
        }

        /// <summary>
        /// رد کردن در خواست ارتباط با خودرو
        /// </summary>
        /// <param name="driverVehiclesId"></param>
        /// <returns></returns>
        public static async Task<ServiceResult> RejectDriverVehicleRequestAsync(int driverVehiclesId)
        {
            var db = DbInstance;
            // The lookup is outside the try, so a database failure here is neither logged nor
            // converted to a result.
            var req = await db.VehicleDrivers.Where(x => x.VehicleDriverId == driverVehiclesId).FirstOrDefaultAsync();

            if (req == null)
            {
                return ServiceResult.GetUnSuccessful("درخواست یافت نشد", null, "پيام سيستم");
            }

            try
            {
                // The rejection is recorded as a timestamp and the row is kept. Setting the state
                // to Modified marks every column for update, not only RejectedDate.
                req.RejectedDate = DateTime.Now;
                db.Entry(req).State = System.Data.Entity.EntityState.Modified;
                // SaveChangesAsync returns the number of rows written; Convert.ToBoolean maps 0 to
                // false and any positive count to true.
                if (Convert.ToBoolean(await db.SaveChangesAsync()))
                {
                    return ServiceResult.GetSuccessful("درخواست شما  با موفقیت رد شد", null, "پيام سيستم");
                }

                return ServiceResult.GetUnSuccessful("متاسفاته درخواست شما رد نشد لطفا مجددا اقدام کنید", null, "پيام سيستم");
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در انجام عملیات", null, "پيام سيستم");
            }
        }

        /// <summary>
        /// Despite the async signature, the lookup and the save run synchronously.
        /// </summary>
        public static async Task<ServiceResult> DriverLicensingChangeRequestTypeAsync(int driverLicenseId)
        {
            var db = DbInstance;
            var selectedItem = db.DriverLicensing.FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);
            if (selectedItem == null)
            {
                return ServiceResult.GetUnSuccessful("پروانه مورد نظر یافت نشد", null, "پيام سيستم");
            }

            // Flips between new license and renewal, e.g. true becomes false, and a second call
            // restores it. A save that writes nothing returns 0 and is reported with
            // MESSAGE_UN_Changed.
            selectedItem.IsNewLicense = !selectedItem.IsNewLicense;
            var result = db.SaveChanges();
            if (result > 0) return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_Changed, null, "پيام سيستم");
        }

        /// <summary>
        /// تايید کردن در خواست ارتباط با خودرو
        /// </summary>
        /// <param name="driverVehiclesId"></param>
        /// <returns></returns>
        public static async Task<ServiceResult> AcceptDriverVehicleRequestAsync(int driverVehiclesId)
        {
            var db = DbInstance;
            var req = await db.VehicleDrivers.Where(x => x.VehicleDriverId == driverVehiclesId).FirstOrDefaultAsync();

            if (req == null)
            {
                return ServiceResult.GetUnSuccessful("درخواست یافت نشد", null, "پيام سيستم");
            }

            // The acceptance stamp and save run inside an explicit transaction. It is committed
            // only when at least one row is written, and rolled back on zero rows or on any
            // exception.
            using (var transaction = db.Database.BeginTransaction())
            {
                try
                {
                    req.AcceptedDate = DateTime.Now;
                    db.Entry(req).State = System.Data.Entity.EntityState.Modified;

                    var driverlicensing = db.DriverLicensing.Where(x => x.DriverId == req.DriverId).FirstOrDefault();
                    var driver = db.Drivers.Where(x => x.DriverId == req.DriverId).FirstOrDefault();


                    // بررسی شش ماه بودن رد و بدل راننده و خودروها
                    var oldVehicleAssignment = db.VehicleDrivers.Where(x => x.DriverId == req.DriverId && x.AcceptedDate != null).ToList();
                    // The query above runs in the database, where this request's new AcceptedDate
                    // is not saved yet, so req joins that list only if it had been accepted
                    // before.
                    var validVehicleAssignment = new List<Elrarel.Web.DAL.VehicleDrivers>();
                    oldVehicleAssignment.ForEach(item =>
                    {
                        // رد و بدل باید شش ماه اعبتبار داشته باشد در غیر این صورت از بین خواهد رفت
                        var dd = item.AcceptedDate.Value.AddMonths(6);
                        // An assignment stays valid while its acceptance date plus six calendar
                        // months is still after now: one accepted five months ago is kept, one
                        // accepted seven months ago is dropped. AddMonths clamps to the month's
                        // end, so acceptance on the 31st ends on the last day of the target month.
                        if (dd > DateTime.Now)
                        {
                            validVehicleAssignment.Add(item);
                        }
                    });

                    var vehicleids = validVehicleAssignment.Select(x => x.VehicleId).ToList();




                    if (Convert.ToBoolean(await db.SaveChangesAsync()))
                    {
                        transaction.Commit();
                        return ServiceResult.GetSuccessful("درخواست شما با موفقیت تایید شد", null, "پيام سيستم");
                    }
                    else
                    {
                        transaction.Rollback();
                        return ServiceResult.GetUnSuccessful("متاسفاته درخواست شما تایید نشد لطفا مجددا اقدام کنید", null, "پيام سيستم");
                    }
                }
                catch (Exception ex)
                {
                    ex.ElmahLog();
                    transaction.Rollback();
                    return ServiceResult.GetUnSuccessful("خطا در انجام عملیات", null, "پيام سيستم");
                }
            }
        }
        /// <summary>
        /// isOwner picks which side's deletion stamp is set, the vehicle owner's or the driver's;
        /// the row stays and only that date changes. The lookup and the state change sit outside
        /// the try.
        /// </summary>
        public static async Task<ServiceResult> DeleteDriverVehicleRequestAsync(int driverVehiclesId, bool isOwner)
        {
            var db = DbInstance;
            var req = await db.VehicleDrivers.Where(x => x.VehicleDriverId == driverVehiclesId).FirstOrDefaultAsync();

            if (req == null)
            {
                return ServiceResult.GetUnSuccessful("درخواست یافت نشد", null, "پيام سيستم");
            }
            if (isOwner)
            {
                req.DeletedByVehicleOwnerDate = DateTime.Now;
            }
            else
            {
                req.DeletedByDriverDate = DateTime.Now;
            }

            db.Entry(req).State = System.Data.Entity.EntityState.Modified;
            try
            {
                if (Convert.ToBoolean(await db.SaveChangesAsync()))
                {
                    return ServiceResult.GetSuccessful("درخواست شما  با موفقیت حذف شد", null, "پيام سيستم");
                }

                return ServiceResult.GetUnSuccessful("متاسفاته درخواست شما حذف نشد لطفا مجددا اقدام کنید", null, "پيام سيستم");
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در انجام عملیات", null, "پيام سيستم");
            }
        }
        #endregion

        public static async Task<IQueryable> GetCurrentDriverVehicleRequestsAsync(string plateNo)
        {
            // Like the parameterless wrapper, but passes the plate number on to GetVehicles.
            return await new CDriver().GetVehicles(plateNo);
        }

        #region ارتباط با خودرو توسط راننده
        public static async Task<ServiceResult> SaveDriverVehicleRequstAsync(string vehicleGUID)
        {
            // Delegates to AddDriverToVehicle with the vehicle GUID string unchanged.
            return await AddDriverToVehicle(vehicleGUID);
        }


        #endregion

        public async static Task<object> CheckDriverAsync(string birthDate, string nationalCode)
        {
            // A new logic service is created on each call; birth date and national code are passed
            // on as given, with no format check here.
            var drivingService = new LogicDriverLicenseService();
            var result = await drivingService.CheckDriver(new Elrarel.Customize.Ralmera.Logic.StakeHolder.Driver.CheckDriverRequest
            {
                BirthDate = birthDate,
                NationalCode = nationalCode
            });
            return result;
        }

        /// <summary>
        /// Synchronous, deferred query over vwDriverLicensing, limited to rows whose UserName
        /// equals the current user's. Nothing runs until the caller enumerates it.
        /// </summary>
        public static IQueryable GetDriversInQuery()
        {
            var db = DbInstance;
            var q = db.vwDriverLicensing.AsQueryable();
            q = q.Where(d => d.UserName == CurrentUser.CurrentUserInfo.UserName).AsQueryable();
            return q;
        }
    }
}
