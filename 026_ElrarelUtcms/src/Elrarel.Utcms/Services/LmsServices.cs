/*
 * Static facade over a remote ManageRequestService client for license and driver-request
 * inquiries, plus a few local lookups. Every remote call goes through the shared client property
 * with the cached username and password. Results come back in one of three forms: wrapped in a
 * ServiceResult for the lookup lists, unwrapped to a typed list that is empty when TotalCount is
 * not positive, or passed through as the service returned them. The local database is reached
 * through DbInstance, which opens a new context on each access. Two switch helpers turn numeric
 * status and request-type codes into Persian titles.
 */
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Utcms.Models;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Threading.Tasks;
using System.Web.UI.WebControls;
using Elrarel.Share;
using Elrarel.Share.Extensions;


namespace Elrarel.Utcms.Services
{
    /// <summary>
    /// سرویسهای استعلام UTCMS شامل لیستهای عمومی و اطلاعاتی
    /// </summary>
    public class LmsServices
    {
        /// <summary>
        /// Read once, when the class is first initialized, so later changes to SystemSettings are
        /// not seen by methods that use these fields; the paths that read SystemSettings directly
        /// pick up the current values.
        /// </summary>
        static string username = SystemSettings.UTCMS_UserName;
        static string password = SystemSettings.UTCMS_Password;
        /// <summary>
        /// Backing instance shared by all calls; it is only reached through the client property
        /// below.
        /// </summary>
        static ManageRequestServiceClient clientInstance = new ManageRequestServiceClient();
        /// <summary>
        /// Each access passes the field by ref to FaultedClients.Renew, with a factory for a fresh
        /// client, so the helper is able to replace the shared instance; callers must use this
        /// property rather than the field.
        /// </summary>
        static ManageRequestServiceClient client => FaultedClients.Renew(ref clientInstance, () => new ManageRequestServiceClient());
        /// <summary>
        /// Returns a new context on every read, so two reads give two unrelated contexts; capture
        /// it once per unit of work.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get { return new ElrarelEntities(); }
        }


        #region Async

        # region سرویسهای نمایش ریز اطلاعات و لیست اطلاعاتی
        /// لیست علل انصراف
        public static async Task<ServiceResult> GetAllCancelReasonAsync()
        {
            // The remote list is passed on as is; success is reported whenever this call returns
            // without throwing, and the same holds for each ServiceResult wrapper in this region.
            var result = await client.GetAllCancelReasonListAsync(username, password);
            return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.ObjList, "پيام سيستم");
        }
        /// <summary>
        /// لیست گروه های خودرو بر اساس ناوگان
        /// </summary>
        /// <param name="fleetypeId">شناسه ناوگان</param>
        /// <returns></returns>
        public static async Task<ServiceResult> GetAllCarGroupListByFleetTypeAsync(byte fleetypeId)
        {
            // The fleet type id goes to the service unchanged as a byte.
            var result = await client.GetCarGroupListByFleetTypeIdAsync(username, password, fleetypeId);
            return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.ObjList, "پيام سيستم");
        }
        /// لیست آخرین مدارک تحصیلی
        public static async Task<ServiceResult> GetAllEducationDegreesAsync()
        {
            var result = await client.GetAllEducationDegreeListAsync(username, password);
            return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.ObjList, "پيام سيستم");
        }
        /// <summary>
        /// لیست دوره های اعتبار مجوزی
        /// </summary>
        public static async Task<ServiceResult> GetAllLicenseExpiredPeriodListByFleetTypesAsync(byte fleetypeId)
        {
            // The remote call is filtered by fleet type, like the car-group list above.
            var result = await client.GetLicenseExpiredPeriodListByFleetTypeAsync(username, password, fleetypeId);
            return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.ObjList, "پيام سيستم");
        }

        /// <summary>
        /// The list is unfiltered and takes only the credentials.
        /// </summary>
        public static async Task<ServiceResult> GetAllLicenseExtendPeriodListAsync()
        {
            var result = await client.GetAllLicenseExtendPeriodListAsync(username, password);
            return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.ObjList, "پيام سيستم");
        }
        /// لیست کاربری مجوزها
        public static async Task<ServiceResult> GetAllLicenseUsageTypesAsync()
        {
            // Like the other wrappers, the ObjList is handed on without checking TotalCount, so an
            // empty result is still reported as a success.
            var result = await client.GetAllLicenseUsageTypeListAsync(username, password);
            return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.ObjList, "پيام سيستم");
        }
        /// <summary>
        /// /لیست کاربری خودرو
        /// </summary>
        public static async Task<ServiceResult> GetAllUsageTypeAsync()
        {
            // The list is unfiltered; only the credentials are sent.
            var result = await client.GetAllUsageTypeListAsync(username, password);
            return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.ObjList, "پيام سيستم");
        }

        /// لیست وضعیت جسمانی
        public static async Task<ServiceResult> GetAllPhysicalCondationsAsync()
        {
            // The remote call takes only the credentials; the result is wrapped the same way as
            // the other lists.
            var result = await client.GetAllPhysicalConditionListAsync(username, password);
            return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.ObjList, "پيام سيستم");
        }

        /// <summary>
        /// لیست و مشخصات کل استانها
        /// </summary>
        public static async Task<ServiceResult> GetAllProvincesAsync()
        {
            // Whatever ObjList the service returns is put into the result unchanged.
            var result = await client.GetAllProvinceListAsync(username, password);
            return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.ObjList, "پيام سيستم");
        }

        /// <summary>
        /// ست شهرستانها بر اساس شناسه استان
        /// </summary>
        /// <param name="provinceId">شناسه استان</param>
        public static async Task<ServiceResult> GetCityListByProvinceIdAsync(int provinceId)
        {
            // The cities are reshaped before wrapping: CityId becomes Value and CodeMapper becomes
            // Text, while ProvinceId, Title and CodeMapper are kept under their own names. For
            // example, a city with CityId 12 and CodeMapper "X" yields Value 12 and Text "X".
            var result = await client.GetCityListByProvinceIdAsync(username, password, provinceId);
            return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.ObjList.Select(p => new
            {
                Value = p.CityId,
                Text = p.CodeMapper,
                p.ProvinceId,
                p.Title,
                p.CodeMapper
            }), "پيام سيستم");
        }
        /// <summary>
        /// Copies the remote city list for one province into the local ProvinceCities table and
        /// returns the row count from SaveChanges.
        /// </summary>
        public static async Task<int> GetCityListByProvinceId2Async(int provinceId)
        {

            var result = await client.GetCityListByProvinceIdAsync(username, password, provinceId);
            // A single context is captured so that the Add calls and SaveChanges below work on the
            // same change tracker; reading DbInstance again would save an empty context.
            var db = DbInstance;
            foreach (var item in result.ObjList)
            {
                // Every returned city is added as a new row, and nothing checks whether it is
                // already stored.
                db.ProvinceCities.Add(new ProvinceCities()
                {
                    CityId = item.CityId.Value,
                    CodeMapper = item.CodeMapper,
                    ProvinceId = item.ProvinceId,
                    Title = item.Title,
                });
            }
            // Returns the number of entries written; for example, 20 returned cities give 20.
            return db.SaveChanges();

        }
        /// <summary>
        /// لیست وضعیت نظام وظیفه
        /// </summary>
        public static async Task<ServiceResult> GetAllSoldiershipStatusAsync()
        {
            // Like the other wrappers, the remote list is wrapped without inspection.
            var result = await client.GetAllSoldiershipStatusListAsync(username, password);
            return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.ObjList, "پيام سيستم");
        }
        /// <summary>
        /// لیست وضعیت ایثار نظام وظیفه
        /// </summary>
        public static async Task<ServiceResult> GetAllSacrificeStatusAsync()
        {
            // Same pattern: the credentials only, then a successful ServiceResult.
            var result = await client.GetAllSacrificeStatusListAsync(username, password);
            return Elrarel.Share.ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.ObjList, "پيام سيستم");
        }
        #endregion

        # region سیستم نمایش ریز اطلاعات و لیست های عمومی و پایگاهی
        /// <summary>
        /// Looks up a local city by its CityIranCode and builds a "province - city" label.
        /// </summary>
        public static string RetUtmsCodeMapperProvinceCity(string codeMapper)
        {
            // A new context is opened for this single query.
            var db = DbInstance;
            // Takes the first match; if several rows share the code, which one wins is up to the
            // database ordering.
            var ret = db.vwProvinceCities.FirstOrDefault(p => p.CityIranCode == codeMapper);
            // When no row matches, the result is an empty string rather than null, so callers can
            // display it directly.
            if (ret == null) return "";

            // For example, a row with ProvinceName "A" and CityName "B" gives "A - B".
            return ret.ProvinceName + " - " + ret.CityName;
        }


        /// <summary>
        /// وضعیت درخواست / پروانه در UTCMS (LicenseInquiryResult.RequestStatus / LicenseStatus), the codes RetUtmsLicenseStatus titles
        /// </summary>
        public enum UtcmsLicenseStatusEnum
        {
            /// <summary>
            /// Code 1 has no case in RetUtmsLicenseStatus, so it gets the default title there.
            /// </summary>
            Dislike = 1,
            /// <summary>
            /// The values 3, 4, 5, 7 and 8 match the cases of the same number in
            /// RetUtmsLicenseStatus.
            /// </summary>
            Accepted = 3,
            Rejected = 4,
            Active = 5,
            Expired = 7,
            Invalid = 8,
            /// <summary>
            /// Only 9 is named here, while RetUtmsLicenseStatus gives the same title to every code
            /// from 9 through 14.
            /// </summary>
            WaitingToInquiry = 9
        }

        /// <summary>
        /// Maps a numeric status to its Persian title; codes 2 and 6 have titles but no enum
        /// member.
        /// </summary>
        public static string RetUtmsLicenseStatus(int i)
        {
            // Three of the titles (codes 2, 3 and 4) end with a space, so any caller that compares
            // the returned text must include it.
            switch (i)
            {
                case 2:
                    #region مربوط به عملیات ویرایش، تمدید و صدور است که ابتدا به صورت در دست بررسی در سطح استان ثبت میشود
                    return "در دست بررسی ";
                #endregion

                case 3:
                    #region مربوط به عملیات ویرایش، تمدید و صدور است که پس از آن که توسط سازمان تائید شد اینجا در سطح ملی بروز می شود
                    return "تایید شده ";
                #endregion

                case 4:
                    #region مربوط به عملیات ویرایش، تمدید و صدور است که اگر سازمان عملیات را تائید کند در استان نیز بروز رسانی می شود
                    return "رد شده ";
                #endregion

                case 5:
                    #region مربوط به عملیات صدور مجوز است که پس از تائید نوع اتمام عملیات به ما اعلام می شود
                    return "صادر شده";
                #endregion

                case 6:
                    #region مربوط به عملیات تمدید مجوز است که پس از تائید نوع اتمام عملیات به ما اعلام می شود
                    return "تمدید شده";
                #endregion

                case 7:
                    #region مربوط به عملیات تمدید و صدور مجوز است که مدت اعتبار مجوز بدون پایان یافته و مجددا تاریخ آن تمدید نگردیده باشد
                    return "منقضی شده";
                #endregion

                case 8:
                    #region مربوط به عملیات صدور مجوز است که در صورت نیاز به ابطال مجوز طی یک مراجعه حضوری و از طريق مدیریت رانندگان ابطال می گردد
                    return "باطل شده";
                #endregion

                // Codes 9 through 14 fall through to a single title; for example, both 9 and 13
                // return the same text.
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                    #region mربوط به عملیات صدور، تمدید، تغییر مشخصات
                    return "در حال استعلام";
                #endregion

                // Any code not listed, such as 0, 1 or 15, gets the unknown title.
                default:
                    return "نامشخص";
            }
        }

        /// <summary>
        /// Maps the request type codes 1, 2 and 3 to their Persian titles.
        /// </summary>
        public static string RetUtmsRequestType(int i)
        {
            switch (i)
            {
                case 1:
                    #region عملیات صدور-
                    return "صدور";
                #endregion

                case 2:
                    #region عملیات ویرایش
                    return "ویرایش";
                #endregion

                case 3:
                    #region عملیات تمدید
                    return "تمدید";
                #endregion

                // Every other value, including 0 and 4, gives the unknown title.
                default:
                    return "نامشخص";
            }
        }
        #endregion

        #region لیست درخواست ها و استعلام درخواست ها مجوز
        /// <summary>
        /// لیست درخواست صدور پروانه
        /// </summary>
        /// <param name="startIndex">اندیس شروع</param>
        /// <param name="pageSize">اندازه صفحه</param>
        /// <param name="startDate">تاریخ شروع درخواست </param>
        /// <param name="endDate">تاریخ پایان درخواست</param>
        /// <param name="requestStatus">وضعیت درخواست</param>
        /// <param name="requestType">نوع درخواست</param>
        /// <param name="trackingCode">کد رهگیری</param>
        /// <returns></returns>
        public static LMS_DriverRequestBMResult GetDriverRequestList(int startIndex, int pageSize, DateTime? startDate, DateTime? endDate, byte? requestStatus, byte? requestType, decimal? trackingCode)
        {
            // Synchronous pass-through: the paging and filters go to the service unchanged, and
            // null filters are sent as null.
            return client.GetDriverRequestList_LMS(username, password, startIndex, pageSize, startDate, endDate, requestStatus, requestType, trackingCode);
        }
        /// <summary>
        /// لیست پروانه های صادر شده در سطح ملی
        /// </summary>
        /// <param name="startIndex">اندیس شروع</param>
        /// <param name="pageSize">اندازه صفحه</param>
        /// <param name="nationalCode">کد ملی</param>
        /// <param name="licenseStatus">وضعیت پروانه</param>
        /// <param name="registerFromDate">تاریخ شروع ثبت</param>
        /// <param name="registerToDate">تاریخ پایان ثبت</param>
        /// <param name="trackingCode">کد رهگیری</param>
        /// <returns></returns>
        public static LMS_DriverLicenseBMResult GetDriverLicenseList_LMS(int startIndex, int pageSize, string nationalCode, byte? licenseStatus, DateTime? registerFromDate, DateTime? registerToDate, decimal? trackingCode)
        {
            // Synchronous version of the paged license list, using the cached credentials.
            return client.GetDriverLicenseList_LMS(username, password, startIndex, pageSize, nationalCode, licenseStatus, registerFromDate, registerToDate, trackingCode);
        }
        /// <summary>
        /// لیست پروانه های صادر شده در سطح ملی
        /// </summary>
        /// <param name="startIndex">اندیس شروع</param>
        /// <param name="pageSize">اندازه صفحه</param>
        /// <param name="nationalCode">کد ملی</param>
        /// <param name="licenseStatus">وضعیت پروانه</param>
        /// <param name="registerFromDate">تاریخ شروع ثبت</param>
        /// <param name="registerToDate">تاریخ پایان ثبت</param>
        /// <param name="trackingCode">کد رهگیری</param>
        /// <returns></returns>
        public async static Task<LMS_DriverLicenseBMResult> GetDriverLicenseList_LMSAsync(int startIndex, int pageSize, string nationalCode, byte? licenseStatus, DateTime? registerFromDate, DateTime? registerToDate, decimal? trackingCode)
        {
            // Reads the credentials from SystemSettings at call time instead of using the fields
            // captured when the class was initialized.
            return await client.GetDriverLicenseList_LMSAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, startIndex, pageSize, nationalCode, licenseStatus, registerFromDate, registerToDate, trackingCode);
        }
        /// <summary>
        /// لیست درخواست های تغییر مشخصات راننده
        /// </summary>
        /// <param name="startIndex">اندیس شروع</param>
        /// <param name="pageSize">اندازه صفحه</param>
        /// <param name="status">وضعیت درخواست</param>
        /// <param name="creationFromDate">تاریخ شروع</param>
        /// <param name="creationToDate">تاریخ پایان</param>
        /// <returns></returns>
        public static LMS_DriverLicense_ModifyCertificateBMResult ModifyDriverCertificate_GetList_LMS(int startIndex, int pageSize, byte? status, DateTime? creationFromDate, DateTime? creationToDate)
        {
            // Synchronous pass-through of the paging and the status and date filters.
            return client.ModifyDriverCertificate_GetList_LMS(username, password, startIndex, pageSize, status, creationFromDate, creationToDate);
        }
        /// <summary>
        /// لیست خودرو
        /// </summary>
        /// <param name="startIndex">اندیس شروع</param>
        /// <param name="pageSize">اندازه صفحه</param>
        /// <param name="status">وضعیت درخواست</param>
        /// <param name="creationFromDate">تاریخ شروع</param>
        /// <param name="creationToDate">تاریخ پایان</param>
        /// <returns></returns>
        public static LMS_ModifyDriverCarBMResult ModifyDriverCar_GetList_LMS(int startIndex, int pageSize, byte? status, DateTime? creationFromDate, DateTime? creationToDate)
        {
            // Synchronous pass-through with the same paging and filter shape as the certificate
            // list above.
            return client.ModifyDriverCar_GetList_LMS(username, password, startIndex, pageSize, status, creationFromDate, creationToDate);
        }

        /// <summary>
        /// لیست درخواست های ابطال مجوز
        /// </summary>
        /// <param name="startIndex">اندیس شروع</param>
        /// <param name="pageSize">اندازه صفحه</param>
        /// <param name="status">وضعیت درخواست</param>
        /// <param name="creationDateFrom">تاریخ شروع ایجاد</param>
        /// <param name="creationDateTo">تاریخ پایان ایجاد</param>
        /// <returns></returns>
        public static LMS_CancelDriverLicenseBMResult ModifyDriverLicense_LMS_CancelRequests(int startIndex, int pageSize, byte? status, DateTime? creationDateFrom, DateTime? creationDateTo)
        {
            // Synchronous pass-through of the paging, status and creation-date range.
            return client.ModifyDriverLicense_LMS_CancelRequests(username, password, startIndex, pageSize, status, creationDateFrom, creationDateTo);
        }
        #endregion

        #region سرویسهای ثبت اطلاعات راننده در سربار مجوز

        /// <summary>
        /// Builds a driver request from a local license record and an inquiry result, then sends it
        /// to the service.
        /// </summary>
        public static async Task<SingleResultOflong> LMS_SendDriverDataAsync(DriverLicensing lic, LicenseInquiryResult inquiry, int state)
        {
            // Fixed values are set here: request type 6 and expire period id 1, with no expert
            // description.
            var newParam = new LMSDriverRequestInputViewModel()
            {
                ExpertDescription = null,
                LMSRequestType = 6,
                TrackingCode = inquiry.RequestTrackingCode.ToDecimal(),
                licenseExpirePeriodId = 1,
                licenseIssueDate = lic.LicenseDate.Value,
                licenseNumber = lic.LicenseNumber,
            };
            string paramOutput = JsonConvert.SerializeObject(newParam);
            // This service call is synchronous, so its result is already complete when the method
            // returns.
            return client.LMS_SendDriverData(username, password, newParam);
        }
        /// <summary>
        /// Passes the files and health-card data to the service unchanged, with the cached
        /// credentials.
        /// </summary>
        public static VoidResult SendFilesAndHealthCardDriverRequestData(LMSDriverRequestFilesAndHealthcardViewModel _userData)
        {
            return client.LMS_SendFilesAndHealthCardDriverRequestData(username, password, _userData);
        }
        public static VoidResult LMS_SendDriverRequestData(LMSDriverRequestFilesAndHealthcardViewModel _userData)
        {

            return null;
        }
        #endregion

        #region سرویسهای خدماتی LMS
        public static async Task<VoidResult> Cancel_LicenseAsync(Cancel_Params param)
        {
            // Passes an already-built Cancel_Params to the service as is.
            return await client.Cancel_LicenseAsync(username, password, param);
        }
        /// <summary>
        /// Builds Cancel_Params from loose values and sends them, the same way as the overload
        /// above.
        /// </summary>
        public static async Task<VoidResult> Cancel_LicenseAsync(int cancelType, bool isAccepted, int cancelReasonId, string expertDescription, string trackingCode)
        {
            var param = new Cancel_Params()
            {
                CancelType = (byte)cancelType,
                IsAccepted = isAccepted,
                cancelReasonId = (byte)cancelReasonId,
                expertDescription = expertDescription,
                trackingCode = Convert.ToDecimal(trackingCode)
            };
            return await client.Cancel_LicenseAsync(username, password, param);
        }

        /// <summary>
        /// Fetches up to 100 licenses, starting at index 0, that match a tracking code; every other
        /// filter is null.
        /// </summary>
        public static async Task<List<LMS_License>> GetLicenseByTrackingCodeAsync(string trackingCode, bool hack = false)
        {
            // A null trackingCode becomes 0, and text that is not a number throws before any
            // remote call.
            var tCode = Convert.ToDecimal(trackingCode);
            var inquiry = new LMS_LicenseResult();
            // When hack is true, the credentials are read from SystemSettings at call time;
            // otherwise the values cached at class initialization are used.
            if (hack)
            {
                inquiry = await client.GetLicenseListAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, 0, 100, null, null, null, tCode);
            }
            else
            {
                inquiry = await client.GetLicenseListAsync(username, password, 0, 100, null, null, null, tCode);
            }

            // A TotalCount of zero or less gives a new empty list instead of the service's
            // ObjList.
            if (inquiry.TotalCount > 0)
            {
                return inquiry.ObjList;
            }
            return new List<LMS_License>();
        }
        /// <summary>
        /// Looks up request licenses in a window from two years before now up to now, so older
        /// requests are not returned.
        /// </summary>
        public static async Task<List<LMS_RequestLicense>> GetRequestLicenseByTrackingCodeAsync(byte? licenseStatusId, byte? requestTypeId, string trackingCode)
        {
            var tCode = Convert.ToDecimal(trackingCode);
            // Only the first 100 rows from index 0 are returned; the status and type filters are
            // passed through as given, including null.
            var r = await client.GetRequestLicenseListAsync(username, password, 0, 100, DateTime.Now.AddYears(-2), DateTime.Now, licenseStatusId, requestTypeId, tCode);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<LMS_RequestLicense>();
        }
        /// <summary>
        /// Same lookup as the overload above, with the status and request-type filters left null.
        /// </summary>
        public static async Task<List<LMS_RequestLicense>> GetRequestLicenseByTrackingCodeAsync(string trackingCode)
        {
            var tCode = Convert.ToDecimal(trackingCode);
            // The window is again two years back from the current local time.
            var r = await client.GetRequestLicenseListAsync(username, password, 0, 100, DateTime.Now.AddYears(-2), DateTime.Now, null, null, tCode);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<LMS_RequestLicense>();

        }

        /// <summary>
        /// Fetches modify-license records for a status and request type over the last two years.
        /// </summary>
        public static async Task<List<LMS_ModifyLicense>> GettModifyLicenseByTrackingCodeAsync(int licenseStatusId, int requestTypeId, string trackingCode)
        {
            var tCode = Convert.ToDecimal(trackingCode);
            // Passes 1 as the start index, where most lookups in this class pass 0; the int ids
            // are cast to byte, so values above 255 wrap.
            var r = await client.GettModifyLicenseListAsync(username, password, 1, 100, DateTime.Now.AddYears(-2), DateTime.Now, (byte)licenseStatusId, (byte)requestTypeId);

            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<LMS_ModifyLicense>();
        }
        /// <summary>
        /// Pass-through of the issue/extend parameters to the V2 endpoint.
        /// </summary>
        public static async Task<LmsLicenceServiceResult> Issue_Extend_LicenseAsync_v2(Extends_Params param)
        {
            return await client.Issue_Extend_License_V2Async(username, password, param);
        }
        /// <summary>
        /// Unlike most calls here, the credentials go inside the input DTO rather than as separate
        /// arguments.
        /// </summary>
        public static async Task<ListResultOfLmsImageResultDtotowsB58v> GetRequestImageListAsync(string trackingCode /*راهگیری درخواست یا مجوز*/)
        {
            var param = new GetLmsImageInputDto()
            {
                Password = password,
                TrackingCode = Convert.ToDecimal(trackingCode),
                UserName = username
            };
            return await client.GetRequestImageListAsync(param);
        }
        /// <summary>
        /// Builds the same DTO as GetRequestImageListAsync but calls the driver-request image
        /// endpoint.
        /// </summary>
        public static async Task<ListResultOfLmsImageResultDtotowsB58v> GetDriverRequestImageListAsync(string trackingCode /*راهگیری درخواست یا مجوز*/)
        {
            var param = new GetLmsImageInputDto()
            {
                Password = password,
                TrackingCode = Convert.ToDecimal(trackingCode),
                UserName = username
            };
            return await client.GetDriverRequestImageListAsync(param);
        }

        /// <summary>
        /// Fetches driver requests by tracking code, status and type over the last two years, 100
        /// rows starting at index 1.
        /// </summary>
        public static async Task<List<LMS_DriverRequestViewModel>> GetDriverRequestByTrackingCodeAsync(int licenseStatusId, int requestTypeId, string trackingCode)
        {
            var tCode = Convert.ToDecimal(trackingCode);
            // The int ids are cast to byte; for example, 257 is sent as 1.
            var r = await client.GetDriverRequestList_LMSAsync(username, password, 1, 100, DateTime.Now.AddYears(-2), DateTime.Now, (byte)licenseStatusId, (byte)requestTypeId, tCode);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<LMS_DriverRequestViewModel>();

        }
        /// <summary>
        /// Both filters are optional; leaving trackingCode null sends 0 as the tracking code, while
        /// nationalCode is sent as given.
        /// </summary>
        public static async Task<List<LMS_DriverLicenseViewModel>> GetDriverLicenseAsync(string trackingCode = null, string nationalCode = null)
        {
            var tCode = Convert.ToDecimal(trackingCode);
            // Reads one page of 100 rows from index 0 with no status or date filters.
            var r = await client.GetDriverLicenseList_LMSAsync(username, password, 0, 100, nationalCode, null, null, null, tCode);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<LMS_DriverLicenseViewModel>();

        }

        /// <summary>
        /// Same query as GetDriverLicenseAsync, plus the hack switch that chooses where the
        /// credentials are read from.
        /// </summary>
        public static async Task<List<LMS_DriverLicenseViewModel>> GetDriverLicenseByTrackingCodeAsync(string trackingCode = null, string nationalCode = null, bool hack = false)
        {
            var tCode = Convert.ToDecimal(trackingCode);
            LMS_DriverLicenseBMResult r;
            // When hack is true, the credentials are read from SystemSettings at call time;
            // otherwise the cached fields are used.
            if (hack)
            {
                r = await client.GetDriverLicenseList_LMSAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, 0, 100, nationalCode, null, null, null, tCode);
            }
            else
            {

                r = await client.GetDriverLicenseList_LMSAsync(username, password, 0, 100, nationalCode, null, null, null, tCode);
            }
            // A TotalCount of zero or less gives an empty list instead of the ObjList.
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<LMS_DriverLicenseViewModel>();
        }

        /// <summary>
        /// Uploads one image for a tracking code and turns any exception into an unsuccessful
        /// ServiceResult.
        /// </summary>
        public static async Task<ServiceResult> FleetImageUpdateAsync(byte[] fileValue, string trackingCode, int imageTypeId)
        {
            try
            {
                // The file type is always sent as 1; only the image type comes from the caller.
                var param = new SvcImageUploadParams()
                {
                    fileTypeId = 1,
                    fileValue = fileValue
                };
                // A FormatException from a non-numeric tracking code is caught by the handler
                // below, like a remote failure.
                decimal tCode = Convert.ToDecimal(trackingCode);
                // The returned value is not examined, so success means only that the call did not
                // throw.
                var result = await client.FleetImageUpdateAsync(username, password, param, tCode, (byte)imageTypeId);
                return Elrarel.Share.ServiceResult.GetSuccessful("ok", null, "پيام سيستم");
            }
            catch (Exception ex)
            {

                // Every exception is logged through ElmahLog before the "Nok" result is returned,
                // and nothing is rethrown.
                ex.ElmahLog();
                return Elrarel.Share.ServiceResult.GetUnSuccessful("Nok", null, "پيام سيستم",false);
            }
        }
        #endregion

        #region سرویسهای استعلام LMS

        /// لیست علل انصراف
        public static async Task<List<CancelReasonBusinessModel>> GetAllCancelReasonListAsync()
        {
            // Typed counterpart of the ServiceResult wrappers: it returns the ObjList when
            // TotalCount is positive and an empty list otherwise, and the methods below follow the
            // same rule.
            var r = await client.GetAllCancelReasonListAsync(username, password);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<CancelReasonBusinessModel>();

        }
        /// <summary>
        /// لیست آخرین مدارک تحصیلی
        /// </summary>
        public static async Task<List<EducationDegreeBusinessModel>> GetAllEducationDegreeListAsync()
        {
            // Only the credentials are sent; there is no filter.
            var r = await client.GetAllEducationDegreeListAsync(username, password);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<EducationDegreeBusinessModel>();

        }
        /// <summary>
        /// لیست کاربری مجوز
        /// </summary>
        public static async Task<List<LicenseUsageTypeBusinessModel>> GetAllLicenseUsageTypeListAsync()
        {
            // Same empty-list rule: zero or fewer results give a new empty list.
            var r = await client.GetAllLicenseUsageTypeListAsync(username, password);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<LicenseUsageTypeBusinessModel>();

        }
        /// <summary>
        /// لیست وضعیت جسمانی
        /// </summary>
        public static async Task<List<PhysicalConditionBusinessModel>> GetAllPhysicalConditionListAsync()
        {
            // The same TotalCount check applies as for the lists above.
            var r = await client.GetAllPhysicalConditionListAsync(username, password);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<PhysicalConditionBusinessModel>();
        }
        /// <summary>
        /// لیست و مشخصات کل استانها
        /// </summary>
        public static async Task<List<ManageRequestService.ProvinceBusinessModel>> GetAllProvinceListAsync()
        {
            // The ManageRequestService namespace is written out on the province model here and in
            // the empty-list fallback below.
            var r = await client.GetAllProvinceListAsync(username, password);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<ManageRequestService.ProvinceBusinessModel>();
        }
        /// <summary>
        /// لیست وضعیت ایثار نظام وظیفه
        /// </summary>
        public static async Task<List<SacrificeStatusBusinessModel>> GetAllSacrificeStatusListAsync()
        {
            // Only the credentials are sent; the empty-list rule applies.
            var r = await client.GetAllSacrificeStatusListAsync(username, password);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<SacrificeStatusBusinessModel>();
        }
        /// <summary>
        /// لیست وضعیت نظام وظیفه
        /// </summary>
        public static async Task<List<SoldiershipStatusBusinessModel>> GetAllSoldiershipStatusListAsync()
        {
            // Only the credentials are sent; the empty-list rule applies.
            var r = await client.GetAllSoldiershipStatusListAsync(username, password);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<SoldiershipStatusBusinessModel>();
        }
        /// <summary>
        /// /لیست کاربری خودرو
        /// </summary>
        public static async Task<List<UsageTypeBusinessModel>> GetAllUsageTypeListAsync()
        {
            // Only the credentials are sent; the empty-list rule applies.
            var r = await client.GetAllUsageTypeListAsync(username, password);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<UsageTypeBusinessModel>();
        }
        /// <summary>
        /// لیست گروه های خودرو بر اساس ناوگان
        /// </summary>
        /// <param name="fleetTypeId">شناسه ناوگان</param>
        public static async Task<List<CarGroupBusinessModel>> GetCarGroupListByFleetTypeIdAsync(int fleetTypeId)
        {
            // The int fleet type is cast to byte before sending, so 256 would be sent as 0.
            var r = await client.GetCarGroupListByFleetTypeIdAsync(username, password, (byte)fleetTypeId);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<CarGroupBusinessModel>();
        }
        /// <summary>
        /// لیست دوره های اعتبار مجوزی
        /// </summary>
        /// <param name="fleetTypeId">شناسه ناوگان</param>
        public static async Task<List<LicenseExpiredPeriodBusinessModel>> GetLicenseExpiredPeriodListByFleetTypeAsync(int fleetTypeId)
        {
            // The same byte cast applies to the fleet type id.
            var r = await client.GetLicenseExpiredPeriodListByFleetTypeAsync(username, password, (byte)fleetTypeId);

            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<LicenseExpiredPeriodBusinessModel>();
        }
        /// <summary>
        /// لیست شهرداری ها بر اساس شناسه استان
        /// </summary>
        /// <param name="provinceId">شناسه استان</param>
        public static async Task<List<MunicipalityBusinessModel>> GetMunicipalityListByProvinceIdAsync(int provinceId)
        {

            // The province id is sent as an int without a cast, unlike the fleet type ids above.
            var r = await client.GetMunicipalityListByProvinceIdAsync(username, password, provinceId);
            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            return new List<MunicipalityBusinessModel>();
        }
        #endregion
        #endregion
    }
}
