/*
 * Static licensing operations for vehicles: role-filtered list queries over the licensing views,
 * UTCMS inquiries through OthServices and LmsServices, and the steps that move a Licensing row
 * through accept, reject, cancel and print. Each method gets its own ElrarelEntities from
 * DbInstance, so entities loaded in one method are never tracked by another, and a method's
 * changes are written only by its own SaveChanges calls. The current user's security group from
 * CurrentUser decides which rows a list returns and who is recorded as the actor. The accept path
 * runs in order: a remote status inquiry, a local number, price and wallet payment, the remote
 * issue call, and then the retiring of other licenses for the same plate, VIN or vehicle. When a
 * step fails, it restores the status the row had before.
 */
#region

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Customize.Fennodex.Services;
using Elrarel.FileManager.Services;
using Elrarel.ProxyServices.Services;
using Elrarel.Security;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Utcms.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Share.Security;
using System.Net.Http;
using Elrarel.Customize.Fennodex.Models;
using Elrarel.Models;
using Elrarel.Models.Payment;
using Elrarel.Models.SMS;
using Elrarel.Monitoring;
using Elrarel.Utility;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.Share.Enums;
using Newtonsoft.Json;

#endregion

namespace Elrarel.Web.Controllers.CControllers
{
    public class CLicensing
    {
        /// <summary>
        /// Expression-bodied property, so every read builds a new context. A method must keep the
        /// instance in a local, as each one does with db or c, to save the entities it loaded. Two
        /// reads give two unrelated contexts.
        /// </summary>
        static ElrarelEntities DbInstance => new ElrarelEntities();

        //APIs

        #region LMS

        public static async Task<IQueryable> LicensingListAsync(string plateNo, int licenseStatusId, int isNewLic)
        {
            // A null plate becomes empty, so the plate check further down just skips the plate
            // filter.
            if (plateNo == null)
            {
                plateNo = "";
            }

            var db = DbInstance;

            var q = db.vwLicensingList.AsQueryable();

            // Statuses this user may see in the licensing subsystem. The list is used for the
            // group filter and also to accept or ignore the requested status below.
            var accessStatusIds =
           await CUserAccessControl.AccessLicenseStatuseIdsAsync((int) RequestSubSystemEnums.LicensingSubSystemId,
               false);
            // Groups not listed here, SuperAdmin for example, get no row restriction at this step.
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                // Support and traffic operators share one filter: only rows whose status is in
                // their access list.
                case (int)ParidehSecurityGroups.SupportGroup:
                case (int)ParidehSecurityGroups.TrafficOperators:
                    q = q.Where(p => accessStatusIds.Contains((int)p.LicenseStatusId));
                    break;
                // Vehicle owners see only rows they own.
                case (int)ParidehSecurityGroups.VehicleOwners:
                    q = q.Where(p => p.OwnerUserName == CurrentUser.CurrentUserInfo.UserName);
                    break;
                // Business owners see rows they own and rows whose company username is theirs.
                case (int)ParidehSecurityGroups.BusinessOwners:
                    q = q.Where(p => p.OwnerUserName == CurrentUser.CurrentUserInfo.UserName || p.CompanyUserName == CurrentUser.CurrentUserInfo.UserName);
                    break;
            }

            // Each group uses the status argument differently. Operators use it only when it is in
            // their access list, so 0 or an id outside the list leaves just the access-list
            // filter. SuperAdmin uses it whenever it is non-zero. Every other group ignores it.
            if (CurrentUser.CurrentUserInfo.SecurityGroupId == (int)ParidehSecurityGroups.TrafficOperators || CurrentUser.CurrentUserInfo.SecurityGroupId == (int)ParidehSecurityGroups.SupportGroup)
            {
                if (accessStatusIds.Contains(licenseStatusId))
                    q = q.Where(p => p.LicenseStatusId == licenseStatusId);
            }
            else if(CurrentUser.CurrentUserInfo.SecurityGroupId == (int)ParidehSecurityGroups.SuperAdmin)
            {
                if (licenseStatusId != 0)
                    q = q.Where(p => p.LicenseStatusId == licenseStatusId);
            }
            
            // isNewLic acts as a tri-state. 0 or a negative value means no filter, 1 means new
            // licenses only, and any other positive value, such as 2, sets boolIsNewLic to false
            // and keeps renewals only.
            if (isNewLic > 0)
            {
                // Computed outside the lambda, so the query compares the column with a plain bool.
                var boolIsNewLic = isNewLic == 1;
                q = q.Where(p => p.IsNewLicense == boolIsNewLic);
            }

            if (!plateNo.IsNullOrEmptyOrWhiteSpace())
            {
                // PlateNo is stored as an integer, so the text is converted first; "123456789"
                // filters on PlateNo == 123456789.
                var intPlateNo = plateNo.ToInt32();
                q = q.Where(p => p.PlateNo == intPlateNo);
            }

            // No query runs here. The query is returned unexecuted and without change tracking,
            // and it executes on the context created above when the caller enumerates it.
            var list = q.AsNoTracking();

            return list.AsQueryable();
        }

        /// <summary>
        /// Three input modes, checked in order. With a licensingId, the plate and VIN are read from
        /// the stored row and the expiry may be written back. Otherwise the method uses a plate
        /// and/or VIN passed directly. With neither, it fails at once.
        /// </summary>
        public static async Task<ServiceResult> InquiryUtcmsWithTranslateAsync( int licensingId = 0 ,  string plateNo = null , string vin = null)
        {
            try
            {
                var db = DbInstance;
                // Records whether the inquiry included a VIN, because state.IsValidVin is reported
                // only in that case.
                bool qWithVin = false;
                Utcms.Models.LicenseInquiryResult state = null;
                if(licensingId != 0)
                {
                    var lic = db.Licensing.FirstOrDefault(p => p.LicensingId == licensingId);
                    // An unknown id ends the call with the generic failure before any remote call
                    // is made.
                    if (lic == null)
                    {
                        return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
                    }
                    state = await OthServices.GetLicenseStatusByPlateVinNoAsync(lic.PlateNo.ToString(),lic.Vin);
                    qWithVin = true;
                    // The expiry is written back when the service reports a license or at least
                    // returns an expiry text. Otherwise the stored UTCMSExpireDate stays as it is.
                    if(state.HasLicense || !state.ExpireDateShamsi.IsNullOrEmptyOrWhiteSpace())
                    {
                        lic.UTCMSExpireDate = state.ExpireDate;
                        db.SaveChanges();
                    }
                }
                else if( !vin.IsNullOrEmptyOrWhiteSpace() || !plateNo.IsNullOrEmptyOrWhiteSpace())
                {
                    // Without a VIN only the plate is sent. With a VIN both are sent, and the
                    // result later reports whether the VIN is valid.
                    if (vin.IsNullOrEmptyOrWhiteSpace())
                    {
                        state = await OthServices.GetLicenseStatusByPlateNoAsync(plateNo.ToString());
                    }
                    else
                    {
                        state = await OthServices.GetLicenseStatusByPlateVinNoAsync(plateNo.ToString(), vin);
                        qWithVin = true;
                    }
                }
                else
                {
                    return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
                }
                
                // Display object that is serialized to JSON for the client. Status and code mapper
                // values go through the LmsServices Ret* helpers to get readable text, while lCode
                // and rCode keep the raw mapper values next to them. The br, lb, rbr and rlb
                // members always hold the literal text br.
                var result = new
                {
                    ExpireDateShamsi = !state.ExpireDateShamsi.IsNullOrEmptyOrWhiteSpace() ? "دارد" : "ندارد",
                     expire = state.ExpireDateShamsi.IsNullOrEmptyOrWhiteSpace() ? "نامشخص" : state.ExpireDateShamsi,
                     licenseCodeMapper =LmsServices.RetUtmsCodeMapperProvinceCity(state.LicenseCodeMapper),
                     licenseStatus = LmsServices.RetUtmsLicenseStatus(state.LicenseStatus),
                     lNum = state.LicenseNumber.IsNullOrEmptyOrWhiteSpace() ? "نامشخص" : state.LicenseNumber,
                     lCode = state.LicenseCodeMapper,

                     br = "br",
                     LicenseTrackingCode = state.LicenseTrackingCode,
                     lb = "br",

                     RequestType =LmsServices.RetUtmsRequestType(state.RequestType),
                     RequestStatus = LmsServices.RetUtmsLicenseStatus(state.RequestStatus),
                     RequestCodeMapper = LmsServices.RetUtmsCodeMapperProvinceCity(state.RequestCodeMapper),
                     rCode = state.RequestCodeMapper,
                     rbr = "br",
                     
                     ly = state.MISPlateNo,
                    
                     qWithVin =  qWithVin ? (state.IsValidVin ? "معتبر" : "نامعتبر") : "نامشخص-استعلام با پلاک",

                     rlb = "br",
                     RequestTrackingCode = state.RequestTrackingCode,
                     

                };

                // ToJson serializes the anonymous object; the resulting string becomes the
                // ServiceResult's return value.
                var output = result.ToJson();

                // A service-side exception message turns the call into a failure prefixed with
                // UTCMS. In licensingId mode the expiry may already have been saved above.
                if (!state.ServiceExceptionMessage.IsNullOrEmptyOrWhiteSpace())
                {
                    return ServiceResult.GetUnSuccessful("UTCMS : " + state.ServiceExceptionMessage, null, "پيام سيستم",false);
                }

                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, output, "پيام سيستم");
            }
            catch (Exception ex)
            {
                // Any exception, including one from the remote inquiry, is logged through ElmahLog
                // and reported as the generic failure.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
            }
        }

        public static async Task<ServiceResult> InquiryUtcmsWithTranslateByGUIDAsync(string licensingGUID)
        {
            try
            {
                var db = DbInstance;
                // A malformed GUID string makes Guid.Parse throw, and the catch turns that into
                // the generic failure.
                var guid = Guid.Parse(licensingGUID);
                var lic = db.Licensing.FirstOrDefault(p => p.LicensingGUID == guid);

                // SuperAdmin gets the full translated inquiry. The call delegates with the row's
                // id, which repeats the lookup and the expiry write-back there.
                if (CurrentUser.CurrentUserInfo.SecurityGroupId == (int)ParidehSecurityGroups.SuperAdmin)
                {
                   return await InquiryUtcmsWithTranslateAsync(lic.LicensingId);
                }

                // Other users get a reduced result. The expiry is saved only when HasLicense is
                // true; the delegated method also accepts a bare expiry text.
                var state = await OthServices.GetLicenseStatusByPlateVinNoAsync(lic.PlateNo.ToString(), lic.Vin);

                if (state.HasLicense)
                {
                    lic.UTCMSExpireDate = state.ExpireDate;
                    db.SaveChanges();
                }
                // Only four fields; LicenseTrackingCode is filled from state.RequestTrackingCode.
                var result = new
                {

                    expire = state.ExpireDateShamsi.IsNullOrEmptyOrWhiteSpace()
                        ? "نامشخص"
                        : state.ExpireDateShamsi,
                    licenseStatus = LmsServices.RetUtmsLicenseStatus(state.LicenseStatus),
                    licenseCodeMapper = LmsServices.RetUtmsCodeMapperProvinceCity(state.LicenseCodeMapper),
                    LicenseTrackingCode = state.RequestTrackingCode,
                };

                var output = JsonConvert.SerializeObject(result);

                // The serialized JSON is reformatted by JsonTools.JsonPrettify, and the formatted
                // string is returned as the ReturnValue.
                var re =JsonTools.JsonPrettify(output);

                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, re, "پيام سيستم");
            }
            catch (Exception)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
            }
        }
        /// <summary>
        /// Builds the data for a license certificate and returns a ServiceResult typed as object.
        /// Three checks must pass in order: the GUID matches a vwLicensing row, the row has
        /// LicenseStatusId 2, and it has LicenseTypeId 1. Each failed check returns its own
        /// message.
        /// </summary>
        public static async Task<object> PrintLicensingCertByGUIDAsync(string guid)
        {
            try
            {
                var dbGuid = Guid.Parse(guid);
                var db = DbInstance;
                var selectedLicense = db.vwLicensing.FirstOrDefault(p => p.LicensingGUID == dbGuid);
                if (selectedLicense == null)
                {
                    return ServiceResult.GetUnSuccessful("پروانه مورد نظر یافت نشد", null, "پيام سيستم", false);
                }
                if (selectedLicense.LicenseStatusId != 2)
                {
                    return ServiceResult.GetUnSuccessful("پروانه مورد نظر تایید و صادر نشده است", null, "پيام سيستم", false);
                }
                if (selectedLicense.LicenseTypeId != 1)
                {
                    return ServiceResult.GetUnSuccessful("پروانه شما در شهر دیگری صادر شده است و از این شهرداری قابل چاپ نیست", null, "پيام سيستم", false);
                }
                // Attachment of type 150 linked to the vehicle through FnId. It goes into the
                // output only when the row has no NationalId.
                var OwnerImage= db.FileAttachments.FirstOrDefault(x => x.FnId == selectedLicense.VehicleId && x.FileAttachmentTypeId == 150);


                // Plate4 takes MISPlate from the first hyphen on and strips the hyphens:
                // "12A345-67" gives "-67", then "67". A plate without a hyphen makes Substring(-1)
                // throw. Plate7 is characters 8 and 9 of the plate number's text, so 123456789
                // gives "89"; it needs at least nine digits. LicensingNumberDivar is filled only
                // for the Ralmera customization, as VehicleId minus a fixed offset.
                var data = new
                {
                    LicenseNumber = selectedLicense.LicenseNumber,
                    LicenseDate = selectedLicense.LicenseDate,
                    Plate = selectedLicense.MISPlate,
                    VIN = selectedLicense.Vin,
                    Capacity = selectedLicense.Capacity,
                    System = selectedLicense.System,
                    CarUsageTitle = selectedLicense.CarUsageTitle,
                    OwnerNationalCode = selectedLicense.OwnerNationalCode,
                    OwnerName = selectedLicense.OwnerName,
                    StyleTip = selectedLicense.StyleTip,
                    Plate4 = selectedLicense.MISPlate.Substring(selectedLicense.MISPlate.IndexOf('-')).Replace("-", ""),
                    Plate7 = selectedLicense.PlateNo.ToString().Substring(7, 2),
                    UTCMSExpireDate = selectedLicense.UTCMSExpireDate,
                    FuelTypeTitle = selectedLicense.FuelTypeTitle,
                    Model = selectedLicense.Model,
                    UTCMSTrackingCode = selectedLicense.UTCMSTrackingCode,
                    Customize = SystemSettings.Customize.ToString(),
                    LicensingNumberDivar = SystemSettings.Customize == CustomizeEnums.RalmeraCustomize ? (selectedLicense.VehicleId.Value- 50649).ToString() : "",
                    OwnerImage=selectedLicense.NationalId.IsNullOrEmptyOrWhiteSpace()? OwnerImage:null
                };
                
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, data, "پيام سيستم");
            }
            catch (Exception ex)
            {
                // Here the exception text itself is returned as the message, for example the one
                // from a plate too short for Plate7.
                return ServiceResult.GetUnSuccessful(ex.Message, null, "پيام سيستم", false);
            }
        }
        /// <summary>
        /// Cancels a license in UTCMS. The row is marked cancelled, with the reason and the acting
        /// user, only when the remote call reports success.
        /// </summary>
        public static async Task<ServiceResult> CancelLicensingAsync(int licensingId, string desc)
        {
            try
            {
                // A reason is required. It is sent as the expert description and stored as
                // LastRejectedDesc.
                if (desc.IsNullOrEmptyOrWhiteSpace())
                    return ServiceResult.GetUnSuccessful("علت ابطال را وارد سازید", null, "پيام سيستم", false);

                var db = DbInstance;
                var trackingCode = "";

                var lic = db.Licensing.FirstOrDefault(p => p.LicensingId == licensingId);

                // The stored tracking code comes first. Without one, a live plate+VIN inquiry
                // supplies the request tracking code, but only when that inquiry succeeded.
                if (!lic.UTCMSTrackingCode.IsNullOrEmptyOrWhiteSpace())
                {
                    trackingCode = lic.UTCMSTrackingCode;
                }
                else
                {
                    var state = await OthServices.GetLicenseStatusByPlateVinNoAsync(lic.PlateNo.ToString(), lic.Vin);
                    if (state.IsSucceed)
                    {
                        trackingCode = state.RequestTrackingCode;
                    }
                }

                // With no tracking code from either source, no cancel request is sent and the
                // method returns early without touching the row.
                if (trackingCode.IsNullOrEmptyOrWhiteSpace())
                {
                    return ServiceResult.GetSuccessful("خطای کد پیگیری", null, "پيام سيستم");
                }

                // The tracking code must be numeric. Convert.ToInt64 throws on other text, and the
                // catch reports that as the generic failure.
                var result = await LmsServices.Cancel_LicenseAsync(new Cancel_Params
                {
                    CancelType = (byte)1,
                    IsAccepted = true,
                    cancelReasonId = 6,
                    expertDescription = desc,
                    trackingCode = Convert.ToInt64(trackingCode),
                });

                // Both 0 and 200 count as a successful cancel. Any other code returns the remote
                // message and leaves the row unchanged.
                if (result.ResultCode == 0 || result.ResultCode == 200)
                {
                    lic.LicenseStatusId = (int)LicensingStatusesEnum.Cancel;
                    lic.LastRejectedDesc = desc;
                    lic.LastRejectedBy = CurrentUser.CurrentUserInfo.UserName;
                    db.SaveChanges();
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
                }
                else
                {
                    return ServiceResult.GetUnSuccessful(result.ResultMessage, null, "پيام سيستم");
                }
            }
            catch (Exception)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم");
            }
        }

        /// <summary>
        /// Re-imports the UTCMS request for a stored license. One parameter model is built from the
        /// license and its requesting user, then the remote details are fetched, then imported.
        /// Both steps must succeed for a successful result.
        /// </summary>
        public static async Task<ServiceResult> ImportLmsVehicleRequestByLicensingIdAsync(int LicensingId)
        {
            var db = DbInstance;

            var selectedRequest = db.Licensing.FirstOrDefault(p => p.LicensingId == LicensingId);

            if (selectedRequest == null)
                return ServiceResult.GetUnSuccessful("درخواست یافت نشد", null, "پيام سيستم", false);

            // The user is found by the license's RequestByUser. The user's id and national
            // identifiers go into the import model, and PlateNo.Value requires a stored plate.
            var selectedUser = db.Users.FirstOrDefault(p => p.UserName == selectedRequest.RequestByUser);

            var param = new Elrarel.Utcms.Models.LicenseInquiryImportAndResultModel()
            {
                TrackingCode = selectedRequest.UTCMSTrackingCode,
                RequestedBy_OfficeUsername = selectedRequest.RequestedBy_OfficeUsername,
                PlateNo = selectedRequest.PlateNo.Value,
                Vin = selectedRequest.Vin,
                UserId = selectedUser.UserId,
                NationalId = selectedUser.NationalId,
                NationalCode = selectedUser.NationalCode
            };

            var VehicleRequestLicenseDetailsResult =  await LmsManager.VehicleRequestLicenseDetailsAsync(param, true, false, false);

            if (VehicleRequestLicenseDetailsResult.IsSuccessful)
            {
                // The import runs only after the details call succeeded, using the same parameter
                // object.
                var ImportVehicleRequestLicenseFromDBResult = await LmsManager.ImportVehicleRequestLicenseFromDBAsync(param,false,false,false);
                if (ImportVehicleRequestLicenseFromDBResult.IsSuccessful)
                {
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
                }
            }

            // Reached when either step fails.
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم",false);
        }

        /// <summary>
        /// Returns, as object, one of three things: the row cloned to vwLicensingWithPriceModel
        /// with its price, null when no row exists, or the exception message string. Callers must
        /// check the runtime type.
        /// </summary>
        public static async Task<object> LicensingDetailsByLicensingIdAsync(int licensingId)
        {
            try
            {
                var db = DbInstance;

                var result = db.vwLicensing.FirstOrDefault(p => p.LicensingId == licensingId);

                if (result != null)
                {
                    var finalResult = result.MapAndClone<vwLicensingWithPriceModel>();

                    // The price is looked up with hasSipaad fixed to false, from the row's
                    // category, usage and new-license flag. These nullable columns are read with
                    // .Value, so they must be set.
                    var resultPrice = await Payment.Services.ProductService.VehicleLicensePriceAsync(result.CarCategoryId.Value, result.CarUsageId.Value,result.IsNewLicense.Value,false,finalResult.LicensingId);
                    if (resultPrice.IsSuccessful)
                    {
                        finalResult.Price = ((ProductModel) resultPrice.ReturnValue).Amount.Value;
                    }
                    else
                    {
                        // -1 is the value stored when the price lookup fails, so callers can tell
                        // that case apart from a looked-up amount.
                        finalResult.Price = -1;
                    }

                    return finalResult;
                }
                return result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

        /// <summary>
        /// Flips IsNewLicense between new and renewal. If the column is null, !null stays null, so
        /// nothing changes, SaveChanges returns 0 and the unchanged message comes back.
        /// </summary>
        public static async Task<ServiceResult> LicensingChangeRequestTypeAsync(int licensingId)
        {
            var db = DbInstance;
            var selectedItem = db.Licensing.FirstOrDefault(p => p.LicensingId == licensingId);
            if (selectedItem == null)
            {
                return ServiceResult.GetUnSuccessful("پروانه مورد نظر یافت نشد", null, "پيام سيستم", false);
            }
            selectedItem.IsNewLicense = !selectedItem.IsNewLicense;
            var result = db.SaveChanges();
            if (result > 0)
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_Changed, null, "پيام سيستم", false);
        }

        /// <summary>
        /// Picks one license for the plate number to report. It takes the first one with Accepted
        /// status if there is one, otherwise the one with the highest LicensingId. That row is then
        /// enriched with live UTCMS data. With no rows, the fallback is null and the helper returns
        /// null.
        /// </summary>
        public static async Task<object> LicensingDetailsByPlateNoAsync(int plateNo)
        {
            try
            {
                var db = DbInstance;

                var lst = db.vwLicensing.Where(p => p.PlateNo == plateNo).ToList();

                if (lst == null)
                {
                    return null;
                }

                // GetValueOrDefault treats a null status as 0, so the comparison does not throw.
                var hasLic = lst.FirstOrDefault(p => p.LicenseStatusId.GetValueOrDefault() == (int)LicensingStatusesEnum.Accepted);

                if (hasLic != null)
                {
                    return await fillUtcmsLicenseDetailsAsync(hasLic);
                }
                else
                {
                    var noLic = lst.OrderByDescending(p => p.LicensingId).FirstOrDefault();
                    return await fillUtcmsLicenseDetailsAsync(noLic);
                }

            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

        /// <summary>
        /// Maps a view row to the inquiry result model. Only when the live plate+VIN inquiry
        /// reports a license does it fill in the issuing place, expiry and status text; otherwise
        /// those fields keep what was mapped from the row.
        /// </summary>
        private static async Task<LicensingInquiryDetailsResultModel> fillUtcmsLicenseDetailsAsync(vwLicensing param)
        {
            if (param == null)
            {
                return null;
            }
            var state = await OthServices.GetLicenseStatusByPlateVinNoAsync(param.PlateNo.ToString(), param.Vin);

            var resultHasLic = param.MapAndClone<LicensingInquiryDetailsResultModel>();

            if (state.HasLicense)
            {
                resultHasLic.UTCMSIssuedBy = LmsServices.RetUtmsCodeMapperProvinceCity(state.LicenseCodeMapper);
                resultHasLic.UTCMSExpireDate = state.ExpireDate;
                resultHasLic.UTCMSLicenseStatusTitle = LmsServices.RetUtmsLicenseStatus(state.LicenseStatus);
            }

            return resultHasLic;
        }

        /// <summary>
        /// Returns the newest row, by highest LicensingId, that matches both plate and VIN, wrapped
        /// in a ServiceResult.
        /// </summary>
        public static async Task<ServiceResult> LicensingDetailsByVinPlateNoAsync(int plateNo, string vin)
        {
            try
            {
                var db = DbInstance;

                var result = db.vwLicensing.OrderByDescending(p => p.LicensingId).FirstOrDefault(p => p.PlateNo == plateNo && p.Vin == vin);
                
                if (result != null)
                {
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result, "پيام سيستم");
                }

                return ServiceResult.GetUnSuccessful("خودروی مورد نظر یافت نشد", null, "پيام سيستم", false);
            }
            catch (Exception)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
            }

        }

        //WorkFlow
        #region Internal Operations

        private static void LicensingSetEvent(WorkFlowEvents param, string currentUser = "", bool byService = false)
        {
            // The actor is chosen in this order: byService forces "Service", then an explicit
            // currentUser, then the current office username, then the login username when the
            // office username is empty.
            if (byService)
            {
                currentUser = "Service";
            }
            if (currentUser.IsNullOrEmptyOrWhiteSpace())
            {
                currentUser = CurrentUser.CurrentUserInfo.OfficeUsername.IsNullOrEmptyOrWhiteSpace()
                    ? CurrentUser.CurrentUserInfo.UserName
                    : CurrentUser.CurrentUserInfo.OfficeUsername;
            }

            var db = DbInstance;

            var id = db.Licensing.AsNoTracking().Where(p => p.LicensingId == param.FnId).FirstOrDefault();

            // The event is tagged with the licensing workflow object and stamped with the current
            // time and its Shamsi year, month and day.
            param.SubSystemId = (int) WorkFlowObjectsEnum.LicensingRequest;
            param.EventDate = DateTime.Now;
            param.RegYear = DateTime.Now.ToShamsiYear();
            param.RegMonth = DateTime.Now.ToShamsiMonth();
            param.RegDay = DateTime.Now.ToShamsiDay();

            param.ExecuteBy = currentUser;

            db.WorkFlowEvents.Add(param);

            id.LicenseStatusId = param.StatusIdChangedTo;
            id.LastWorkFlowActionTypeId = Convert.ToInt16(param.WorkFlowActionTypeId.Value);
            var result = db.SaveChanges();

            // After the save, the event object is also passed to InsertLog.
            param.InsertLog();
        }

        /// <summary>
        /// Accepts a license and issues it through UTCMS, in this order: find the owner user, check
        /// the remote request status, set the license date from any existing remote license, assign
        /// a local number, price it and charge the wallet when unpaid, send the issue call, and on
        /// confirmed success retire conflicting licenses. When a step after numbering fails, the
        /// row goes back to the status kept in lastLicenseStatusId and its date and number are
        /// cleared.
        /// </summary>
        public static async Task<ServiceResult> LMS_AcceptByLicensingIdAsync(int licensingId, bool byService)
        {
            // The input is logged first, so calls that fail later still leave a trace.
            new { licensingId,byService }.InsertLog();
            var db = DbInstance;
            var selectedLic = db.Licensing.FirstOrDefault(p => p.LicensingId == licensingId);
            // Kept so that failed steps can put the row back to the status it had before this
            // call.
            var lastLicenseStatusId = selectedLic.LicenseStatusId;
            // A null HasSipaad becomes false, so the .Value reads in the price and period steps
            // below work.
            selectedLic.HasSipaad = selectedLic.HasSipaad.GetValueOrDefault();

            try
            {
                // Counts every license of the vehicle, this one included. The count becomes the
                // two-digit suffix of the license number.
                var licensesCount = db.Licensing.Count(p => p.VehicleId == selectedLic.VehicleId);

                var selectedVehicle = db.Vehicles.FirstOrDefault(p => p.VehicleId == selectedLic.VehicleId);

                DAL.Users selectedUser = new DAL.Users();

                // If the vehicle has no owner username, the user is matched by national code for
                // real persons and by national id for others. If it has one, the user is matched
                // by that username.
                if (selectedVehicle.OwnerUserName.IsNullOrEmptyOrWhiteSpace())
                {
                    if (selectedLic.OwnerShipTypeId == (int)OwnerShipEnum.IsRealPerson)
                        selectedUser = db.Users.FirstOrDefault(p => p.NationalCode == selectedLic.NationalCode);
                    else
                        selectedUser = db.Users.FirstOrDefault(p => p.NationalId == selectedLic.NationalId);
                }
                else
                    selectedUser = db.Users.FirstOrDefault(p => p.UserName == selectedVehicle.OwnerUserName);



                if (selectedUser == null)
                {
                    // Normalizes the stored mobile to a leading-zero form: "9121234567" and
                    // "09121234567" both become 9121234567 as a number and "09121234567" as text.
                    var mobileNumber = ("0" + selectedLic.MobileNumber.ToLong()).ToString();

                    // Only the Fennodex customization registers a missing user from the mobile
                    // number. A failed registration result is returned as it is.
                    if (SystemSettings.Customize == CustomizeEnums.FennodexCustomize)
                    {
                        var regUser = await FennodexAccountService.RegisterLocalUserViaMobileNumberAsync(mobileNumber);

                        if (!regUser.IsSuccessful)
                        {
                            return regUser;
                        }
                        selectedUser = (DAL.Users)regUser.ReturnValue;
                    }
                }
                selectedVehicle.RequestByUser = selectedUser.UserName;
                selectedLic.RequestByUser = selectedUser.UserName;

                // A service call keeps the previous LastAcceptedByUser; a user call records the
                // current username.
                selectedLic.LastAcceptedByUser = byService ? selectedLic.LastAcceptedByUser : CurrentUser.CurrentUserInfo.UserName;
                selectedLic.LastAcceptedDate = DateTime.Now;

                var strPlateNo = selectedLic.PlateNo.ToString();

                // Live remote status by plate and VIN. Its RequestStatus decides below whether the
                // local request can go on.
                Utcms.Models.LicenseInquiryResult othResult = await OthServices.GetLicenseStatusByPlateVinNoAsync(strPlateNo, selectedLic.Vin);

                // Rejected, Dislike and Invalid close the local row with the System actor and
                // stop. WaitingToInquiry stops without saving. Accepted continues only when the
                // request's code mapper equals this installation's UTCMS_CodeMapper. Any other
                // status falls through.
                switch (othResult.RequestStatus)
                {
                    case (int)LmsServices.UtcmsLicenseStatusEnum.Rejected:
                        {
                            selectedLic.LicenseStatusId = (int)LicensingStatusesEnum.Rejected;
                            selectedLic.LastRejectedDesc = "درخواست مورد نظر در UTCMS رد شده است";
                            selectedLic.LastRejectedDate = DateTime.Now;
                            selectedLic.LastRejectedBy = "System";
                            db.SaveChanges();

                            return ServiceResult.GetUnSuccessful("درخواست مورد نظر در UTCMS رد شده است", null, "پيام سيستم", false);
                        }
                    case (int)LmsServices.UtcmsLicenseStatusEnum.Dislike:
                        {
                            selectedLic.LicenseStatusId = (int)LicensingStatusesEnum.XXX;
                            selectedLic.LastRejectedDesc = "درخواست مورد نظر در UTCMS حذف شده است";
                            selectedLic.LastRejectedDate = DateTime.Now;
                            selectedLic.LastRejectedBy = "System";
                            db.SaveChanges();
                            return ServiceResult.GetUnSuccessful("درخواست مورد نظر در UTCMS حذف شده است", null, "پيام سيستم", false);
                        }
                    case (int)LmsServices.UtcmsLicenseStatusEnum.Invalid:
                        {
                            selectedLic.LicenseStatusId = (int)LicensingStatusesEnum.XXX;
                            selectedLic.LastRejectedDesc = "درخواست مورد نظر در UTCMS باطل شده است";
                            selectedLic.LastRejectedDate = DateTime.Now;
                            selectedLic.LastRejectedBy = "System";
                            db.SaveChanges();
                            return ServiceResult.GetUnSuccessful("درخواست مورد نظر در UTCMS باطل شده است", null, "پيام سيستم", false);
                        }
                    case (int)LmsServices.UtcmsLicenseStatusEnum.WaitingToInquiry:
                        {
                            // Returns without SaveChanges, so the changes made to the requesting
                            // user and accept fields above are not written by this call.
                            return ServiceResult.GetUnSuccessful("درخواست مورد نظر در UTCMS در انتظار استعلام می باشد", null, "پيام سيستم", false);
                        }
                    case (int)LmsServices.UtcmsLicenseStatusEnum.Accepted:
                        {
                            if (othResult.RequestCodeMapper != SystemSettings.UTCMS_CodeMapper)
                            {
                                selectedLic.LicenseStatusId = (int)LicensingStatusesEnum.XXX;
                                selectedLic.LastRejectedDesc = "درخواست در شهر دیگری تایید شده ، امکان صدور یا تمدید ندارید";
                                selectedLic.LastRejectedDate = DateTime.Now;
                                selectedLic.LastRejectedBy = "System";
                                db.SaveChanges();
                                return ServiceResult.GetUnSuccessful("درخواست در شهر دیگری تایید شده ، امکان صدور یا تمدید ندارید", null, "پيام سيستم", false);
                            }
                            else
                            {
                                break;
                            }
                        }
                }

                // An existing remote license that is Active or Expired and issued under this
                // installation's code mapper decides the new license date. Without one, the
                // license starts now.
                if (othResult.IsSucceed && (othResult.LicenseStatus == (int)LmsServices.UtcmsLicenseStatusEnum.Active || othResult.LicenseStatus == (int)LmsServices.UtcmsLicenseStatusEnum.Expired) && othResult.LicenseCodeMapper == SystemSettings.UTCMS_CodeMapper)
                {
                    // If more than three months of validity remain, a paid request takes over the
                    // remote license, with its date one year before expiry, and is accepted
                    // without an issue call. An unpaid one is set to RejectedAsConfused. With
                    // three months or less left, the new period starts the day after the remote
                    // expiry: a license expiring in two months gets LicenseDate = expiry + 1 day.
                    if (othResult.ExpireDate.Value > DateTime.Now.AddMonths(3))
                    {
                        if (selectedLic.IsPaid.HasValue && selectedLic.IsPaid.Value)
                        {
                            selectedLic.LicenseNumber = othResult.LicenseNumber;
                            selectedLic.LicenseDate = othResult.ExpireDate.Value.AddYears(-1);
                            selectedLic.UTCMSResult = Const.MESSAGE_SUCCESS;
                            selectedLic.UTCMSResultCode = 200;
                            selectedLic.IsPaid = true;
                            selectedLic.LicenseStatusId = (int)LicensingStatusesEnum.Accepted;
                            selectedLic.LastRejectedDesc = null;
                            selectedLic.LastRejectedBy = null;
                            selectedLic.LastRejectedDate = null;
                            db.SaveChanges();
                            return ServiceResult.GetSuccessful("درخواست دارای پروانه معتبر و سابقه پرداخت می باشد - تاریخ انقضا : " + othResult.ExpireDateShamsi, null, "پيام سيستم");
                        }
                        else
                        {
                            selectedLic.LicenseDate = null;
                            selectedLic.LicenseNumber = null;
                            selectedLic.UTCMSResult = null;
                            selectedLic.LicenseStatusId = (int)LicensingStatusesEnum.RejectedAsConfused;
                            selectedLic.LastRejectedDesc = "پروانه دارای اعتبار است ولی وضعیت پرداخت نامشخص می باشد";
                            db.SaveChanges();
                            return ServiceResult.GetUnSuccessful("کد خطای 101 -پروانه صادرشده و اعتبار دارد . وضعیت مالی نامشخص است . به پشتیبانی اطلاع دهید", null, "پيام سيستم", false);
                        }
                    }
                    else
                    {
                        selectedLic.LicenseDate = othResult.ExpireDate.Value.AddDays(1);
                    }
                }
                else
                {
                    selectedLic.LicenseDate = DateTime.Now;
                }

                // Number = BaseLeftChars setting + plate + Right(4) of the VIN with asterisks
                // removed + count in "00" format. For plate 123456789 and count 3 this is the
                // prefix, "123456789", four VIN characters, then "03". A count of 100 or more
                // gives three digits.
                var licensingNumber = SystemSettings.DbSettingItems.LicenseNumber_BaseLeftChars + selectedLic.PlateNo +
                                      selectedLic.Vin.Replace("*", "").Right(4) +
                                      licensesCount.ToString("00");

                // Accepted is set in memory here and reaches the database only with a later
                // SaveChanges. Each failure path below sets the status back first.
                selectedLic.LicenseNumber = licensingNumber;
                selectedLic.UTCMSResult = null;
                selectedLic.LicenseStatusId = (int)LicensingStatusesEnum.Accepted;

                // Price of this license's product, from its category, usage, new-license flag and
                // Sipaad flag. A failed lookup restores the previous status, records result code
                // -2 and stops.
                var resultPrice = await Payment.Services.ProductService.VehicleLicensePriceAsync((int)selectedLic.CarCategoryId,
                    (int)selectedLic.CarUsageId, selectedLic.IsNewLicense.Value, selectedLic.HasSipaad.Value, selectedLic.LicensingId);

                ProductModel productDetails;
                if (resultPrice.IsSuccessful)
                {
                    productDetails = (ProductModel)resultPrice.ReturnValue;
                }
                else
                {
                    selectedLic.LicenseDate = null;
                    selectedLic.LicenseNumber = null;
                    selectedLic.LicenseStatusId = lastLicenseStatusId;
                    selectedLic.UTCMSResult = "خطای کاربری پروانه";
                    selectedLic.UTCMSResultCode = -2;
                    db.SaveChanges();

                    return ServiceResult.GetUnSuccessful("خطای کاربری پروانه", null, "پيام سيستم", false);
                }

                // Payment is skipped for requests that are already marked paid.
                if ((!selectedLic.IsPaid.HasValue || !selectedLic.IsPaid.Value))
                {
                    var walletServiceResult = await Payment.Services.WalletService.BalanceAsync(selectedLic.RequestByUser);
                    // A failed balance call gives -1, which is below any non-negative price. It
                    // therefore takes the insufficient-balance path and shows the wallet's own
                    // message. For example, a price of 500000 with a balance of 300000 is rejected
                    // and the balance is shown.
                    int balance = walletServiceResult.IsSuccessful
                        ? ((string)walletServiceResult.ReturnValue).ToInt32()
                        : -1;
                    if (balance < productDetails.Amount.Value)
                    {
                        selectedLic.LicenseDate = null;
                        selectedLic.LicenseNumber = null;
                        selectedLic.LicenseStatusId =
                            (int)LicensingStatusesEnum.RejectedAsConfused;
                        selectedLic.LastRejectedDesc = balance == -1
                            ? walletServiceResult.Message
                            : "کیف پول کمبود اعتبار دارد - اعتبار موجود  :" + balance + "ریال";
                        selectedLic.UTCMSResultCode = null;
                        selectedLic.UTCMSResult = null;
                        db.SaveChanges();

                        // Whether the owner gets a text depends on two settings, one for accepts
                        // made by the service and one for accepts made by a user.
                        bool isSendPaymentPendingMessage =
                            (byService == true && SystemSettings.DbSettingItems.SMS_LicensingPendingPaymentByService) ||
                            (byService == false && SystemSettings.DbSettingItems.SMS_LicensingPendingPaymentByUser);

                        if (isSendPaymentPendingMessage)
                        {
                            await SmsProxyService.SendSaveSmsAsync(new SendSmsModel
                            {
                                MessageBody = "جهت صدور پروانه فعالیت پلاک زیر ، کیف پول خود را به مبلغ " + productDetails.Amount.Value +
                                             " شارژ نمایید.  \n پلاک : " + selectedLic.PlateNo.Plate2HumanRead(),
                                MobileNumber = selectedLic.MobileNumber.ToInt64(),
                                ToUserName = selectedUser.UserName,
                                SystemMessageId = (int)IrtkrMessageEnums.Licensing_pendingPayment,
                                FnKeyId = selectedLic.LicensingId,
                                WithHeader = true,
                                WithRef = true,
                                SubSystemId = (int)RequestSubSystemEnums.LicensingSubSystemId,
                            });
                        }

                        return ServiceResult.GetUnSuccessful(selectedLic.LastRejectedDesc, null, "پيام سيستم", false);
                    }

                    var requestedBy_OfficeUsername = selectedLic.RequestedBy_OfficeUsername;
                    // The invoice splits the price into product lines. Each line is debited from
                    // the requesting user's wallet as its own transaction, tied to the license
                    // through FnId.
                    var resultPriceDetails = await Elrarel.Payment.Services.ProductService.VehicleLicensePriceInvoiceDetailsAsync((int)selectedLic.CarCategoryId,
                        (int)selectedLic.CarUsageId, selectedLic.IsNewLicense.Value, selectedLic.HasSipaad.Value, selectedLic.LicensingId);

                    var invoiceDetails = (List<ProductModel>)resultPriceDetails.ReturnValue;

                    foreach (var item in invoiceDetails)
                    {

                        var TransactionModel = new Elrarel.Models.Payment.TransactionModel()
                        {
                            Amount = item.Amount.Value,
                            TransactionTypeId = 1,
                            ProductTypeId = item.ProductTypeId.Value,
                            ProductId = item.ProductId,
                            RequestedByUser = selectedLic.RequestByUser,
                            RequestedBy_OfficeUsername = requestedBy_OfficeUsername,
                            FnId = selectedLic.LicensingId,
                            MoreDetails = "پلاک : " + selectedLic.PlateNo.Plate2HumanRead(),
                        };
                        var decreaseItemResult = await Elrarel.Payment.Services.WalletService.DecreaseWalletAsync(TransactionModel, byService);
                        // A failed debit restores the previous status, records -6 and returns the
                        // wallet's result unchanged.
                        if (!decreaseItemResult.IsSuccessful)
                        {
                            selectedLic.UTCMSResult = decreaseItemResult.Message;
                            selectedLic.UTCMSResultCode = -6;
                            selectedLic.LicenseDate = null;
                            selectedLic.LicenseNumber = null;
                            selectedLic.LicenseStatusId = lastLicenseStatusId;
                            db.SaveChanges();
                            return decreaseItemResult;
                        }
                    }
                    // The row is marked paid only after every line was debited. This save also
                    // writes the number, date and Accepted status set above.
                    selectedLic.IsPaid = true;
                    db.SaveChanges();
                }

                // Expire and extend period ids default to 1. Both take the
                // LicensingSipaadPeriodYear setting when that feature is on and the license has
                // Sipaad.
                byte licenseExpirePeriodId = 1;
                byte licenseExtendPeriodId = 1;
                if ( SystemSettings.DbSettingItems.LicensingIsActiveSipaadPeriodYear && selectedLic.HasSipaad.HasValue && selectedLic.HasSipaad.Value)
                {
                    licenseExpirePeriodId = (byte) SystemSettings.DbSettingItems.LicensingSipaadPeriodYear;
                    licenseExtendPeriodId = (byte) SystemSettings.DbSettingItems.LicensingSipaadPeriodYear;
                }


                var param = new Extends_Params
                {
                    IsAccepted = true,
                    _cityList = new List<int>(),
                    licenseExpirePeriodId = licenseExpirePeriodId,
                    licenseExtendPeriodId = licenseExtendPeriodId,
                    licenseIssueDate = selectedLic.LicenseDate,
                    licenseNumber = selectedLic.LicenseNumber
                };
                // The usage type list holds one fixed value. Insurance and diagnosis dates stored
                // as Shamsi text are converted with ToMiladiDateTime.
                param.licenseUsageTypeList = new List<int> { (int)LicenseTypeEnums.PublicUse_SharedTaxi_TaxiLimited };
                param.rqsCarInsuranceDate = selectedLic.InsuranceDate.ToMiladiDateTime();
                param.rqsCarInsuranceNo = selectedLic.InsuranceNumber;
                // The request type stored on the row wins; otherwise the type reported by the
                // earlier inquiry is used.
                param.rqsRequsetType = (selectedLic.UtcmsRequestTypeId != null) ? (byte)selectedLic.UtcmsRequestTypeId.Value : (byte)othResult.RequestType;
                param.rqsTrackingCode = Convert.ToDecimal(selectedLic.UTCMSTrackingCode);

                // The technical diagnosis date and number are sent only when a date is stored.
                if (!selectedLic.TechnicalDiagnosisCardDate.IsNullOrEmptyOrWhiteSpace())
                {
                    param.rqsCarTechnicalDiagnosisDate = selectedLic.TechnicalDiagnosisCardDate.ToMiladiDateTime();
                    param.rqsCarTechnicalDiagnosisNo = selectedLic.TechnicalDiagnosisCardNumber;
                }

                try
                {
                    // After a 200, the method waits two seconds and reads the request status again
                    // by tracking code. While it still shows Accepted, the issue call is sent
                    // again, up to three calls in all. result keeps the second call's response;
                    // the third response is not stored.
                    var result = await LmsServices.Issue_Extend_LicenseAsync_v2(param);

                    if (result.ResultCode == 200)
                    {
                        await Task.Delay(2000);
                        var othResultR = await OthServices.GetRequestStatusByTrackingCodeAsync(selectedLic.UTCMSTrackingCode);
                        if (othResultR.IsSucceed && othResultR.RequestStatus == (int)LmsServices.UtcmsLicenseStatusEnum.Accepted)
                        {
                            result = await LmsServices.Issue_Extend_LicenseAsync_v2(param);

                            await Task.Delay(2000);
                            othResult = await OthServices.GetRequestStatusByTrackingCodeAsync(selectedLic.UTCMSTrackingCode);
                            if (othResult.IsSucceed && othResult.RequestStatus == (int)LmsServices.UtcmsLicenseStatusEnum.Accepted)
                            {
                                var result3 = await LmsServices.Issue_Extend_LicenseAsync_v2(param);
                            }
                        }
                    }

                    // A non-200 outcome is written to the service log with the request, the
                    // response and the license id.
                    if( result.ResultCode != 200)
                    {
                        new { param, result, selectedLic.LicensingId }.ServiceLog((long)selectedLic.LicensingId, "UTCMS Licensing Error");
                    }

                    selectedLic.UTCMSResultCode = result.ResultCode;
                    selectedLic.UTCMSResult = result.ResultMessage;
                }
                catch (Exception ex)
                {
                    // An exception from the issue call records -1 and returns a failure. The
                    // status is not restored, so the row keeps its number and Accepted status.
                    ex.ElmahLog(0, selectedLic.LicensingId);
                    selectedLic.UTCMSResultCode = -1;
                    selectedLic.UTCMSResult = "Service Err";
                    db.SaveChanges();
                    return ServiceResult.GetUnSuccessful("پروانه صادر شد ولی ارسال ناموفق بود", null, "پيام سيستم", false);
                }
                // Saves the remote result code and message, whatever their value.
                db.SaveChanges();
                if (selectedLic.UTCMSResultCode == 200)
                {
                    // Success is checked with a fresh plate+VIN inquiry. If it shows no license,
                    // control falls to the restore block at the end, even though the issue call
                    // returned 200.
                    othResult = await OthServices.GetLicenseStatusByPlateVinNoAsync(selectedLic.PlateNo.ToString(), selectedLic.Vin);

                    if (othResult.HasLicense)
                    {
                        selectedLic.UTCMSExpireDate = othResult.ExpireDate;
                        selectedLic.UtcmsAcceptDate = DateTime.Now;
                        db.SaveChanges();

                        // Other accepted licenses for the same plate with a different VIN, and
                        // then for the same VIN with a different plate, are rejected as transfers
                        // that cite this license id, and their vehicles are flagged deleted. Each
                        // vehicle is loaded by its own query inside the loop.
                        var oldLicsBasePalte = db.Licensing.Where(p => p.LicenseStatusId == (int)LicensingStatusesEnum.Accepted && p.PlateNo == selectedLic.PlateNo && p.Vin != selectedLic.Vin).ToList();

                        oldLicsBasePalte.ForEach(p =>
                        {
                            p.LicenseStatusId = (int)LicensingStatusesEnum.Rejected;
                            p.LastRejectedDate = DateTime.Now;
                            p.LastRejectedBy = "Service";
                            p.LastRejectedDesc = "نقل و انتقال - کد : " + selectedLic.LicensingId;

                            var OtherVehicle = db.Vehicles.FirstOrDefault(x => x.VehicleId == p.VehicleId);
                            OtherVehicle.IsDeleted = true;
                        });

                        var oldLicsBaseVin = db.Licensing.Where(p => p.LicenseStatusId == (int)LicensingStatusesEnum.Accepted && p.PlateNo != selectedLic.PlateNo && p.Vin == selectedLic.Vin).ToList();

                        oldLicsBaseVin.ForEach(p =>
                        {
                            p.LicenseStatusId = (int)LicensingStatusesEnum.Rejected;
                            p.LastRejectedDate = DateTime.Now;
                            p.LastRejectedBy = "Service";
                            p.LastRejectedDesc = "نقل و انتقال - کد : " + selectedLic.LicensingId;

                            var OtherVehicle = db.Vehicles.FirstOrDefault(x => x.VehicleId == p.VehicleId);
                            OtherVehicle.IsDeleted = true;

                        });

                        db.SaveChanges();

                        // Other open requests of this vehicle (waiting, canceled or rejected as
                        // confused) are rejected as duplicates.
                        var lstPendingPayments = db.Licensing.Where(p => p.VehicleId == selectedLic.VehicleId && (p.LicenseStatusId == (int)LicensingStatusesEnum.waitingForAccept || p.LicenseStatusId == (int)LicensingStatusesEnum.Canceled || p.LicenseStatusId == (int)LicensingStatusesEnum.RejectedAsConfused)).ToList();
                        foreach (var req in lstPendingPayments)
                        {
                            // Do not update the current licensing.
                            if (req.LicensingId != selectedLic.LicensingId)
                            {
                                req.LicenseStatusId = (int)LicensingStatusesEnum.Rejected;
                                req.LastRejectedDate = DateTime.Now;
                                req.LastRejectedBy = "Service";
                                req.LastRejectedDesc = "درخواست مشابه";
                            }
                        }
                        db.SaveChanges();

                        // Every other accepted license of the same vehicle becomes TimeOut, so
                        // this row is the vehicle's only Accepted one afterwards.
                        var oldLicList = db.Licensing.Where(p => p.VehicleId == selectedLic.VehicleId && p.LicenseStatusId == (int)LicensingStatusesEnum.Accepted && p.LicensingId != selectedLic.LicensingId).ToList();
                        foreach (var item in oldLicList)
                        {
                            item.LicenseStatusId = (int)LicensingStatusesEnum.TimeOut;
                        }
                        db.SaveChanges();

                        // The issue message is sent only when the SMS_LicensingIssued setting is
                        // on.
                        if (SystemSettings.DbSettingItems.SMS_LicensingIssued)
                        {
                            var msg = "پروانه فعالیت خودروی زیر تا تاریخ انقضای " + othResult.ExpireDateShamsi + " صادر گردید. جهت دریافت تصویر پروانه فعالیت خود به آدرس مندرج مراجعه نمایید. \nپلاک : " + selectedLic.PlateNo.Plate2HumanRead();
                            await SmsProxyService.SendSaveSmsAsync(new SendSmsModel
                            {
                                MessageBody = msg,
                                MobileNumber = selectedLic.MobileNumber.ToInt64(),
                                SystemMessageId = (int)IrtkrMessageEnums.Licensing_active,
                                ToUserName = selectedLic.RequestByUser,
                                FnKeyId = selectedLic.LicensingId,
                                PlateNo = selectedLic.PlateNo,
                                NationalCode = selectedLic.NationalCode,
                                ExtraInfo = null,
                                WithHeader = true,
                                WithRef = true,
                                SubSystemId = (int)RequestSubSystemEnums.LicensingSubSystemId
                            });
                        }
                        
                        return ServiceResult.GetSuccessful("با موفقیت صادر شد - تاریخ انقضا : " + othResult.ExpireDateShamsi, null, "پيام سيستم");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from anywhere above are logged with the license id and then fall
                // through to the restore block.
                ex.ElmahLog(0, selectedLic.LicensingId);
            }

            // Shared failure exit: the previous status comes back and the date and number are
            // cleared.
            selectedLic.LicenseStatusId = lastLicenseStatusId;
            selectedLic.LicenseDate = null;
            selectedLic.LicenseNumber = null;
            db.SaveChanges();
            return ServiceResult.GetUnSuccessful("خطا در زمان صدور پروانه فعالیت", null, "پيام سيستم", false);
        }

        /// <summary>
        /// Rejects a license in UTCMS by sending the issue call with IsAccepted false and the
        /// reason. The local Rejected status, actor and date are saved with the remote result code,
        /// whether or not the remote call succeeded.
        /// </summary>
        public static async Task<ServiceResult> LMS_RejectByLicensingId(int licensingId, string desc, bool byService = false)
        {
            new { licensingId, desc,byService }.InsertLog();

            // A reason is required; it goes into rqsDescription and, with a fixed prefix, into
            // LastRejectedDesc.
            if (desc.IsNullOrEmptyOrWhiteSpace())
            {
                return ServiceResult.GetUnSuccessful("علت عدم تایید پروانه را وارد سازید", null, "پيام سيستم", false);
            }

            var db = DbInstance;

            var selectedLic = db.Licensing.Where(p => p.LicensingId == licensingId).FirstOrDefault();
            selectedLic.LicenseStatusId = (int)LicensingStatusesEnum.Rejected;
            selectedLic.LastRejectedDesc = "رد UTCMS - " + desc;
            selectedLic.LastRejectedBy = CurrentUser.CurrentUserInfo.UserName;
            selectedLic.LastRejectedDate = DateTime.Now;

            var param = new Extends_Params
            {
                IsAccepted = false,
                _cityList = new List<int>(),
                licenseExpirePeriodId = 1,
                licenseExtendPeriodId = 1,
                licenseIssueDate = selectedLic.LicenseDate,
                licenseNumber = selectedLic.LicenseNumber
            };
            param.licenseUsageTypeList = new List<int> { (int)LicenseTypeEnums.PublicUse_SharedTaxi_TaxiLimited };
            param.rqsCarInsuranceDate = selectedLic.InsuranceDate.ToMiladiDateTime();
            param.rqsCarInsuranceNo = selectedLic.InsuranceNumber;
            param.rqsDescription = desc;
            // The request type follows the new-license flag: new requests send
            // Inlt_ImportToLeftHook and renewals send Inlt_RenewLeftHook. IsNewLicense must not be
            // null here.
            param.rqsRequsetType =(byte)(selectedLic.IsNewLicense.Value ? (int)LmsLicensReqEnum.Inlt_ImportToLeftHook : (int)LmsLicensReqEnum.Inlt_RenewLeftHook);
            param.rqsTrackingCode = Convert.ToDecimal(selectedLic.UTCMSTrackingCode);

            var result = await LmsServices.Issue_Extend_LicenseAsync_v2(param);

            selectedLic.UTCMSResultCode = result.ResultCode;
            selectedLic.UTCMSResult = result.ResultMessage;
            db.SaveChanges();

            if (result.ResultCode != 200)
            {
                // On a non-200 result, the request parameters are written as indented JSON to a
                // text file named after the license id, and then the failure is returned.
                var licOutput = JsonConvert.SerializeObject(param, Formatting.Indented);

                System.IO.File.WriteAllText(@"C:\UTCMS\V" + selectedLic.LicensingId + "_Issue_Extend_LicenseAsync_v2.txt", licOutput);


                return ServiceResult.GetUnSuccessful(result.ResultMessage, null, "پيام سيستم", false);
            }
            else
            {
                return ServiceResult.GetSuccessful("پروانه با موفقیت رد شد", null, "پيام سيستم");
            }
        }

        /// <summary>
        /// Rejects only in the local system, with no remote call. It clears the date, number and
        /// stored UTCMS result and adds a fixed label before the reason.
        /// </summary>
        public static async Task<ServiceResult> RejectRecordInternalRequestAsync(int licensingId, string desc)
        {
            if (desc.IsNullOrEmptyOrWhiteSpace())
            {
                return ServiceResult.GetUnSuccessful("علت عدم تایید پروانه را وارد سازید", null, "پيام سيستم", false);
            }

            var db = DbInstance;

            var selectedLic = db.Licensing.Where(p => p.LicensingId == licensingId).FirstOrDefault();
            selectedLic.LicenseStatusId = (int)LicensingStatusesEnum.Rejected;
            selectedLic.LicenseDate = null;
            selectedLic.LicenseNumber = null;
            selectedLic.LastRejectedDesc = "رد سامانه - " + desc;
            selectedLic.UTCMSResultCode = null;
            selectedLic.UTCMSResult = null;
            db.SaveChanges();

            return ServiceResult.GetSuccessful("پروانه با موفقیت رد شد", null, "پيام سيستم");
        }

        #endregion

        /// <summary>
        /// Registers a guest vehicle and its license inside one database transaction. Three checks
        /// run before any write: the VIN+plate pair must be new, ownership type 1 needs a personal
        /// image, and an owner user must exist. The vehicle is saved first so that its generated
        /// VehicleId can go on the license.
        /// </summary>
        public static async Task<ServiceResult> SaveLicensingGuestAsync(GuestLicensingViewModel param)
        {
            try
            {
                // Both incoming models are logged as inserts under the current user before
                // mapping.
                param.guestLicensing.SaveLog(ActionTypes.Insert, CurrentUser.CurrentUserInfo.UserName);
                param.guestVehicle.SaveLog(ActionTypes.Insert, CurrentUser.CurrentUserInfo.UserName);

                var licensing = param.guestLicensing.MapAndClone<Licensing>();
                // The English birth date is converted to a Shamsi short date string for the
                // license row.
                licensing.BirthDate= param.guestLicensing.EnBirthDate.ToShamsiShortDateString();
                var vehicle = param.guestVehicle.MapAndClone<Vehicles>();

                var db = DbInstance;
                var intPlate = licensing.PlateNo.ToInt32();
                var selectedVehicle = db.Vehicles.FirstOrDefault(p => p.VIN == licensing.Vin && p.PlateNo == intPlate);



                if (selectedVehicle != null)
                    return ServiceResult.GetUnSuccessful( "خودروی مورد نظر در سیستم وجود دارد و نیازی به ثبت مجدد نیست", null,"پيام سيستم",false);
                if (param.guestLicensing.OwnerShipTypeId.Value == 1 && param.personalImage.IsNullOrEmptyOrWhiteSpace())
                {
                    return ServiceResult.GetUnSuccessful("برای اشخاص حقیقی ارسال تصویر مالک ضروری است", null, "پيام سيستم", false);
                }
                // Matched by national id or national code, whichever the posted license carries.
                var selectedOwner = db.Users.FirstOrDefault(p => p.NationalId == param.guestLicensing.NationalId || param.guestLicensing.NationalCode == p.NationalCode);

                if (selectedOwner == null)
                {
                    return ServiceResult.GetUnSuccessful("برای مالک این خودرو ، حساب کاربری ایجاد نشده است. ابتدا با مشخصات مالکیت برگ سبز ، یک حساب کاربری ایجاد نمایید", null, "پيام سيستم", false);
                }

                using (var dbContextTransaction = db.Database.BeginTransaction())
                {
                    // The owner fields come from the matched user account, not from the posted
                    // vehicle.
                    vehicle.VehicleTypeId = 0;
                    vehicle.OwnerName = selectedOwner.FullName;
                    vehicle.OwnerUserName = selectedOwner.UserName;
                    vehicle.VehicleGUID = Guid.NewGuid();
                    vehicle.LicenseStatusId = 2; //Accepted
                    vehicle.OwnerNationalCode = selectedOwner.UserName;
                    vehicle.CreatedDate = DateTime.Now;
                    vehicle.Capacity = vehicle.CapacityKg.ToString();

                    vehicle.RegYear = DateTime.Now.ToShamsiYear();
                    vehicle.RegMonth = DateTime.Now.ToShamsiMonth();
                    vehicle.RegDay = DateTime.Now.ToShamsiDay();

                    vehicle.RequestByUser = CurrentUser.CurrentUserInfo.UserName;

                    db.Vehicles.Add(vehicle);

                    // The first save assigns VehicleId. The license is added only when that save
                    // wrote rows.
                    int savedVehicle = db.SaveChanges();
                    if (savedVehicle > 0)
                    {
                        licensing.LicensingGUID = Guid.NewGuid();
                        licensing.LicenseStatusId = 2;
                        licensing.VehicleId = vehicle.VehicleId;
                        licensing.RequestDate = DateTime.Now;
                        licensing.RequestByUser = vehicle.OwnerUserName;
                        licensing.RegYear = DateTime.Now.ToShamsiYear();
                        licensing.RegMonth = DateTime.Now.ToShamsiMonth();
                        licensing.RegDay = DateTime.Now.ToShamsiDay();
                        // The license is stored as new with LicenseTypeId 2;
                        // PrintLicensingCertByGUIDAsync prints only type 1.
                        licensing.LicenseTypeId = 2;
                        licensing.IsNewLicense = true;
                        db.Licensing.Add(licensing);

                        var licSaved = db.SaveChanges();
                        if (licSaved > 0)
                        {
                            // The images are stored against the vehicle id with fixed attachment
                            // types 1, 3, 146 and 107.
                            var greenCardResult = SaveImages(param.greenCardImage, licensing.VehicleId.Value, 1);
                            var technicalLicensingResult = SaveImages(param.technicalDiagnosisCardImage, licensing.VehicleId.Value, 3);
                            var LicensingInsuranceImageResult = SaveImages(param.insuranceCardImage, licensing.VehicleId.Value, 146);

                            var personalImageResult = SaveImages(param.personalImage, licensing.VehicleId.Value, 107);

                            // A value that is not a data:image URL counts as success, so these
                            // three images are optional. The personal image result plays no part
                            // in the commit decision.
                            if (!param.greenCardImage.Contains("data:image"))
                            {
                                greenCardResult = true;
                            }
                            if (!param.technicalDiagnosisCardImage.Contains("data:image"))
                            {
                                technicalLicensingResult = true;
                            }
                            if (!param.insuranceCardImage.Contains("data:image"))
                            {
                                LicensingInsuranceImageResult = true;
                            }

                            // Commits only when the green card, technical diagnosis and insurance
                            // results are all true. Any false one leaves the nested ifs and
                            // reaches the rollback.
                            if (greenCardResult) 
                            {
                                if (technicalLicensingResult) 
                                {
                                    if (LicensingInsuranceImageResult) 
                                    {
                                        dbContextTransaction.Commit();

                                        return ServiceResult.GetSuccessful("اطلاعات خودروی مورد نظر ثبت شد. میتوانید نسبت به دریافت انواع مجوزها و باربرگ با رعایت شرایط و قوانین اقدام نمایید.",
                                            null, "پيام سيستم");
                                    }
                                }

                            }
                        }
                    }

                    dbContextTransaction.Rollback();
                }

                // Every path that did not commit ends here after the rollback.
                return ServiceResult.GetUnSuccessful("هیچ داده ای ثبت و یا تغییر نکرده است", null, "پيام سيستم", false);
            }
            catch (Exception ex)
            {
                // Exceptions are logged; leaving the using block without Commit rolls the
                // transaction back.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در ثبت اطلاعات - مجدد اقدام کنید", null, "پيام سيستم", false);
            }
        }

        /// <summary>
        /// Marks a license paid and stamps DevCode -9999, with the current username in DevDesc.
        /// </summary>
        public static async Task<ServiceResult> ReferOperatorAsync(int licensingId)
        {
            var db = DbInstance;
            var selectedItem = db.Licensing.FirstOrDefault(p => p.LicensingId == licensingId);
            selectedItem.IsPaid = true;
            selectedItem.DevCode = -9999;
            selectedItem.DevDesc = CurrentUser.CurrentUserInfo.UserName;
            var resultCount = db.SaveChanges();
            db.SaveChanges();
            return ServiceResult.GetSuccessful("ارجاع شد", null, "پيام سيستم");
        }

        #endregion

        //Internals

        #region Internal Operations
        #region UTCMS
        public static object GetLicensingByVehicleId(int vehicleId)
        {
            try
            {
                var db = DbInstance;

                // Returns, as object, the vehicle's most recently requested license, null when
                // there is none, or the exception text.
                var result = db.Licensing.Where(p => p.VehicleId == vehicleId).AsQueryable().OrderByDescending(q => q.RequestDate).FirstOrDefault();

                return result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }
        public static object GetLicensingByLicensingId(int LicensingId)
        {
            try
            {
                var db = DbInstance;

                // Returns the view row or null; errors come back as the message string.
                var result = db.vwLicensing.Where(p => p.LicensingId == LicensingId).FirstOrDefault();

                return result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }
        public static object GetLicensingByVIN(string vin)
        {
            try
            {
                var db = DbInstance;

                // The query is returned unexecuted, so database errors happen when the caller
                // enumerates it, after this try has exited.
                var result = db.Licensing.Where(p => p.Vin == vin).AsQueryable();

                return result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }
        public static object GetLicensingDetailsByVehicleId(int vehicleId)
        {
            try
            {
                var db = DbInstance;

                // Projects one view row for detail display. The plate digits are split 2-2-3-2, so
                // 123456789 gives 12, 34, 567 and 89. PlateFirstPart starts at the 1-based
                // CHARINDEX of the first hyphen, which as a 0-based Substring start gives the text
                // after it. ValidLicensingDate is LicenseDate plus one year, computed in SQL, or
                // null.
                var result = db.vwLicensing.Where(p => p.LicensingId == vehicleId)
                    .Select(p => new
                    {
                        OnePlateNo = p.PlateNo.ToString().Substring(0, 2),
                        TwoPlateNo = p.PlateNo.ToString().Substring(2, 2),
                        ThreePlateNo = p.PlateNo.ToString().Substring(4, 3),
                        IranPlateNo = p.PlateNo.ToString().Substring(7, 2),
                        MISPlate = p.MISPlate,
                        PlateFirstPart = p.MISPlate.Substring(SqlFunctions.CharIndex("-", p.MISPlate).Value),
                        PostalCode = p.PostalCode,
                        Vin = p.Vin,
                        System = p.System,
                        style = p.StyleTip,
                        Color = p.Color,
                        OwnerName = p.OwnerName,
                        UsageName = p.VehicleFriendlyUsageName,
                        OwnerCellPhone = p.OwnerCellPhone,
                        LicenseStatusId = p.LicenseStatusId,
                        LicenseStatusTitle = p.LicenseStatusTitle,
                        PlateNo = p.PlateNo,
                        Capacity = p.Capacity,
                        EngineNumber = p.EngineNumber,
                        ChassisNumber = p.ChassisNumber,
                        InsuranceNumber = p.InsuranceNumber,
                        InsuranceDate = p.InsuranceDate,
                        TechnicalDiagnosisCardNumber = p.TechnicalDiagnosisCardNumber,
                        TechnicalDiagnosisCardDate = p.TechnicalDiagnosisCardDate,
                        LicenseNumber = p.LicenseNumber,
                        LicenseDate = p.LicenseDate,
                        ValidLicensingDate = p.LicenseDate != null ? SqlFunctions.DateAdd("year", 1, p.LicenseDate) : p.LicenseDate,
                        CarHashAICard = p.CarHashAICard,
                        FleetTypeId = p.FleetTypeId,
                        CarUsageId = p.CarUsageId,
                        OwnerShipTypeId = p.OwnerShipTypeId,
                        NationalCode = p.NationalCode,
                        CityBirth = p.CityBirth,
                        BirthDate = p.BirthDate,
                        EducationDegreeId = p.EducationDegreeId,
                        SacrificialStatusId = p.SacrificialStatusId,
                        PhysicalConditionId = p.PhysicalConditionId,
                        MilitaryServiceStatusId = p.MilitaryServiceStatusId,
                        OrganizationName = p.OrganizationName,
                        NationalId = p.NationalId,
                        PhoneNumber = p.PhoneNumber,
                        MobileNumber= p.MobileNumber,
                        Email = p.Email,
                        LicensingId = p.LicensingId,
                        VehicleId = p.VehicleId,
                        OwnerUserName = p.OwnerUserName,
                        DocConfirmedByService = p.DocConfirmedByService,
                        IsConfirmedByOperator = p.IsConfirmedByOperator,
                        FuelTypeTitle = p.FuelTypeTitle,
                        Model = p.Model,
                        OwnerNationalCode =p.OwnerNationalCode,
                        AccountShebaNo = p.AccountShebaNo,
                        AccountCardNumber = p.AccountCardNumber,
                        AccountIsOwner = p.AccountIsOwner,
                        AccountDocRegNum = p.AccountDocRegNum,
                        AccountNationalCode = p.AccountNationalCode,
                        CarCategoryId =p.CarCategoryId,
                        FuelTypeId = p.FuelTypeId
                    }).FirstOrDefault();
                return result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }
        public static object LicensingDetails(int licensingId)
        {
            try
            {
                var db = DbInstance;

                // Plain lookup of one view row; null when absent.
                var result = db.vwLicensing.FirstOrDefault(p => p.LicensingId == licensingId);

                return result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }
        /// <summary>
        /// Builds a licensing-view query for the current user. Owners see only requests they made,
        /// vehicle owners see only those for vehicles they also own, and every other group sees
        /// only rows whose status is in its access list. After that come optional filters:
        /// requester substring, request day, exact plate and a non-zero state.
        /// </summary>
        public static async Task<IQueryable> GetListLicensingWithUTCMSDataAsync(string requestByUser, string plateNo, int? requestState, string fleetResult, DateTime? requestDate)
        {
            if (plateNo == null)
            {
                plateNo = "";
            }
            var db = DbInstance;
            // Lazy loading is off, so the returned entities don't load navigation properties later
            // through this context.
            db.Configuration.LazyLoadingEnabled = false;
            var q = db.vwLicensing.AsQueryable();

            var accessStatuses = await CUserAccessControl.AccessLicenseStatuseIdsAsync((int) RequestSubSystemEnums.LicensingSubSystemId,false);
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case (int)ParidehSecurityGroups.BusinessOwners:
                case (int)ParidehSecurityGroups.VehicleOwners:
                    q = q.Where(p => p.RequestByUser == CurrentUser.CurrentUserInfo.UserName).AsQueryable();
                    break;
                default:
                    q = q.Where(p => accessStatuses.Contains((int)p.LicenseStatusId));
                    break;
            }
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case (int)ParidehSecurityGroups.VehicleOwners:
                    q = q.Where(p => p.OwnerUserName == CurrentUser.CurrentUserInfo.UserName);
                    break;
            }
            if (requestByUser != null)
                q = q.Where(p => p.RequestByUser.Contains(requestByUser)).AsQueryable();
            // TruncateTime drops the time of day, so any request made on the same calendar day
            // matches a requestDate that has no time part.
            if (requestDate != null)
                q = q.Where(p => DbFunctions.TruncateTime(p.RequestDate) == requestDate);
            if (!plateNo.IsNullOrEmptyOrWhiteSpace())
            {
                var intPlate = plateNo.ToInt32();
                q = q.Where(p => p.PlateNo == intPlate);
            }

            if (requestState.HasValue && requestState.Value != 0)
                q = q.Where(p => p.LicenseStatusId == requestState.Value);
            return q;
        }
        /// <summary>
        /// isChecked 0 lists unpaid rows and 1 lists paid rows; any other value lists every row
        /// where IsPaid is set. Rows with IsPaid null never appear.
        /// </summary>
        public static IQueryable ListCheckOperator(int isChecked)
        {
            var db = DbInstance;
            db.Configuration.LazyLoadingEnabled = false;
            var q = db.vwLicensing.Where(p => p.IsPaid != null).AsQueryable();
            switch (isChecked)
            {
                case 0:
                    q = q.Where(p => p.IsPaid == false).AsQueryable();
                    break;
                case 1:
                    q = q.Where(p => p.IsPaid == true).AsQueryable();
                    break;
            }
            return q;
        }
        public static IQueryable GetListLicensingVehiclesWithConstTables(string requestByUser, string plateNo, int? requestState, string fleetResult, DateTime? requestDate)
        {
            if (plateNo == null)
            {
                plateNo = "";
            }
            var c = DbInstance;
            c.Configuration.LazyLoadingEnabled = false;
            var q = c.vwLicensing.AsQueryable();
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case (int)ParidehSecurityGroups.VehicleOwners:
                    q = q.Where(p => p.OwnerUserName == CurrentUser.CurrentUserInfo.UserName).AsQueryable();
                    break;
            }
            if (requestByUser != null)
            {
                q = q.Where(p => p.RequestByUser.Contains(requestByUser)).AsQueryable();
            }
            if (requestDate != null)
            {
                q = q.Where(p => DbFunctions.TruncateTime(p.RequestDate) == requestDate);
            }
            // "--select--" counts as no value, so the UTCMS result filter applies only to an
            // actual choice.
            if (fleetResult != null && fleetResult != "--select--")
            {
                q = q.Where(p => p.UTCMSResult == fleetResult).AsQueryable();
            }

            return q;
        }
        /// <summary>
        /// Same pattern as the method above, plus a status filter when requestState is non-zero.
        /// </summary>
        public static IQueryable GetListLicensingVehicles(string plateNo, int requestState, string fleetResult, DateTime? requestDate)
        {
            if (plateNo == null)
                plateNo = "";
            var c = DbInstance;
            var q = c.vwLicensing.AsQueryable();
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case (int)ParidehSecurityGroups.VehicleOwners:
                    q = q.Where(p => p.OwnerUserName == CurrentUser.CurrentUserInfo.UserName).AsQueryable();
                    break;
            }
            if (requestDate != null)
                q = q.Where(p => DbFunctions.TruncateTime(p.RequestDate) == requestDate).AsQueryable();
            if (requestState != 0)
                q = q.Where(p => p.LicenseStatusId == requestState).AsQueryable();
            if (fleetResult != null && fleetResult != "--select--")
                q = q.Where(p => p.UTCMSResult == fleetResult).AsQueryable();
            return q;
        }
        public static IQueryable GetClientListLicensingVehicles(string plateNo)
        {
            if (plateNo == null)
                plateNo = "";
            var c = DbInstance;
            var q = c.vwLicensing.AsQueryable();
            // Vehicle owners and business owners are limited to rows they own; other groups get
            // the whole view.
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case (int)ParidehSecurityGroups.VehicleOwners:
                    q = q.Where(p => p.OwnerUserName == CurrentUser.CurrentUserInfo.UserName).AsQueryable();
                    break;
                case (int)ParidehSecurityGroups.BusinessOwners:
                    q = q.Where(p => p.OwnerUserName == CurrentUser.CurrentUserInfo.UserName).AsQueryable();
                    break;
            }
            return q;
        }
        public static IQueryable GetVehiclesByOwner(string plateNo)
        {
            try
            {
                var c = DbInstance;
                // Only rows owned by the current user, projected to the fields of a vehicle list.
                var q = c.vwLicensing.Where(x => x.OwnerUserName == CurrentUser.CurrentUserInfo.UserName).Select(p => new
                {
                    PlateNo = p.PlateNo,
                    VIN = p.Vin,
                    MISPlate = p.MISPlate,
                    System = p.System,
                    style = p.StyleTip,
                    Color = p.Color,
                    UsageName = p.VehicleFriendlyUsageName,
                    LicenseDate = p.LicenseDate,
                    LicenseNumber = p.LicenseNumber
                }).AsQueryable();
                return q;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Bulk accept (type 2) or reject (any other type) of the given licenses, saved with one
        /// SaveChanges at the end. On accept, the number is the BaseLeftChars setting, the plate,
        /// VIN characters 14 to 17 (the last four of a 17-character VIN) and the vehicle's license
        /// count as two digits, and the status becomes 2. Otherwise the status becomes 3 and the
        /// date and number are cleared.
        /// </summary>
        public static ServiceResult ConfirmByLicensingId(int type, int[] licensingIds)
        {
            var c = DbInstance;
            var dbRecord = new Licensing();
            foreach (var licensing in licensingIds)
            {
                dbRecord = c.Licensing.Where(p => p.LicensingId == licensing).FirstOrDefault();
                int vehicleOrder = c.Licensing.Where(p => p.VehicleId == dbRecord.VehicleId).Count();
                if (type == 2)
                {
                    dbRecord.LicenseDate = DateTime.Now;
                    string licenseNumber = SystemSettings.DbSettingItems.LicenseNumber_BaseLeftChars + dbRecord?.PlateNo + dbRecord.Vin.Substring(13, 4) + vehicleOrder.ToString("00");
                    dbRecord.LicenseNumber = licenseNumber;
                    dbRecord.UTCMSResult = null;
                    dbRecord.LicenseStatusId = 2;
                }
                else
                {
                    dbRecord.LicenseStatusId = 3;
                    dbRecord.LicenseDate = null;
                    dbRecord.LicenseNumber = null;
                }
            }
            // An empty array saves nothing, so the result is unsuccessful.
            var result = c.SaveChanges();
            if (result > 0)
            {
                // Tracking is saved on a background task that is not awaited. At this point
                // dbRecord is the last license from the loop, so one tracking record is written
                // for that license's vehicle.
                Task.Run(async () =>
                {
                    await CVehicleTracking.SaveTracking(new VehiclesTracking
                    {
                        State = type == 2 ? (int)VehiclesStateEnum.Accepted : (int)VehiclesStateEnum.Rejected,
                        VehicleId = dbRecord.VehicleId
                    });
                });
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            }

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم", false);
        }
        public static object GetFleetResultList()
        {
            var c = DbInstance;
            // Loads the whole vwLicensingFleetResult view into a list.
            var q = c.vwLicensingFleetResult.ToList();
            return q;
        }
        public static Licensing GetEditable(string vin, int plateNo)
        {
            var c = DbInstance;
            // The first row for the plate and VIN whose status is not 2, or null.
            return c.Licensing.FirstOrDefault(l => l.PlateNo == plateNo && l.Vin == vin && l.LicenseStatusId != 2);
        }
        public static object GetSupportedTpes(bool? isMotorcycle)
        {
            var c = DbInstance;
            // Every company except id 1, returned as name and id pairs.
            var q = c.Companies.Where(x => x.CompanyId != 1).AsQueryable();

            return q.Select(l => new { l.CompanyName, l.CompanyId }).ToList();
        }
        /// <summary>
        /// Saves one data URL image as a file attachment. For "data:image/png;base64,AAAA",
        /// splitting on ',' gives the header and the data. The header split on '/' gives
        /// "png;base64", and on ';' the extension "png". The data is Base64-decoded. Input without
        /// a comma returns false; any other parse or save error is logged and returns false.
        /// </summary>
        public static bool SaveImages(string base64Image, int motorcycleId, int fileAttachmentTypeId)
        {
            try
            {
                string[] imageParts = base64Image.Split(new char[] { ',' });
                if (imageParts.Length < 2)
                    return false;
                string extension = imageParts[0].Split(new char[] { '/' })[1].Split(new char[] { ';' })[0];
                var bytes = System.Convert.FromBase64CharArray(imageParts[1].ToCharArray(), 0, imageParts[1].Length);
                var fileAttachment = new FileAttachments
                {
                    FnId = motorcycleId,
                    FileAttachmentTypeId = fileAttachmentTypeId,
                    FileContent = bytes,
                    Extension = extension
                };
                var serviceResult = FileAttachmentService.Save(fileAttachment);
                return serviceResult.IsSuccessful;
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return false;
            }
        }
        #endregion
    }
}
