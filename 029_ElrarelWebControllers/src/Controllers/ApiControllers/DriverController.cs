/*
 * Exposes driver, driver-licensing and driver-vehicle assignment operations as Web API actions.
 * Nearly every action passes its bound parameters to a static method on CDriver and returns that
 * result unchanged. The refund action goes to WalletService, and two LMS actions go to LmsManager.
 * Save is the only action with its own logic: it fills the identity fields from the logged-in
 * user, validates the model, and stops with a combined error message before anything is saved.
 * Access is controlled by attributes: the class-level Authorize applies to every action, some
 * actions narrow it with role lists, and two actions opt out with AllowAnonymous.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Web.DAL;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.Controllers.Utilities;
using Elrarel.Web.Share.Security;
using PA.Framework;
using Elrarel.Share.Extensions;
using Elrarel.Models.Core;
using System.Net.Http;
using Elrarel.Share;
using Newtonsoft.Json;
using Elrarel.Utcms.Models;
using Elrarel.Utcms.Services;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.Share.Attributes;
using ViewModelDriver = Elrarel.Web.Controllers.Model.DriverViewModel;



namespace Elrarel.Web.Controllers.ApiControllers
{
    /// <summary>
    /// Class-level Authorize requires an authenticated caller for every action that lacks
    /// AllowAnonymous. A method-level Roles list is checked on top of this, and a comma-separated
    /// list admits a user who holds any one of the listed roles.
    /// </summary>
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class DriverController : ApiController
    {
        /// <summary>
        /// All three filters are read from the query string, and the result is returned as an
        /// IQueryable under the PaQueryable attribute.
        /// </summary>
        [HttpGet]
        [PaQueryable]
        public async Task<IQueryable> LicensingList([FromUri]string nationalCode, [FromUri]int licenseStatusId, [FromUri]int isNewLicense)
        {
            return await CDriver.LicensingListAsync(nationalCode, licenseStatusId, isNewLicense);
        }

        [HttpPost]
        public async Task<ServiceResult> InquiryUTCMS([FromBody]int driverLicenseId)
        {
            return await CDriver.InquiryUTCMS(driverLicenseId);
        }


        /// <summary>
        /// This action is limited to the listed roles, while the neighbouring inquiry actions only
        /// require authentication.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<ServiceResult> InquiryUtcmsWithTranslate([FromBody]int driverLicenseId)
        {
            return await CDriver.InquiryUtcmsWithTranslatAsync(driverLicenseId);
        }

        [HttpPost]
        public async Task<ServiceResult> InquiryUtcmsWithTranslateByGUID([FromBody]string driverLicenseGUID)
        {
            return await CDriver.InquiryUtcmsWithTranslateByGUIDAsync(driverLicenseGUID);
        }

        /// <summary>
        /// Only NationalCode is taken from the posted InquiryModel. A request with no body leaves
        /// param null, so the property access throws before CDriver is reached.
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> InquiryUtcmsWithTranslateViaNationalCode([FromBody]InquiryModel param)
        {
            return await CDriver.InquiryUtcmsWithTranslateViaNationalCodeAsync(param.NationalCode);
        }

        /// <summary>
        /// AllowAnonymous overrides the class-level Authorize, so the certificate can be fetched by
        /// GUID without logging in.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public async Task<ServiceResult> PrintLicensingCertByGUID([FromUri] string driverLicenseGUID)
        {
            return await CDriver.PrintLicensingCertByGUIDAsync(driverLicenseGUID);
        }

        [HttpGet]
        public async Task<ServiceResult> ValidateCurrentUserInfo()
        {
            return await CDriver.ValidateCurrentUserInfoAsync();
        }

        /// <summary>
        /// Only callers in the role named "1" can change the request type.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "1")]
        public async Task<ServiceResult> DriverLicensingChangeRequestType([FromBody]int driverLicenseId)
        {
            return await CDriver.DriverLicensingChangeRequestTypeAsync(driverLicenseId);
        }



        [HttpGet]

        public async Task<object> CheckDriver([FromUri]string birthDate, [FromUri]string nationalCode)
        {
            return await CDriver.CheckDriverAsync(birthDate, nationalCode);
        }
        /// <summary>
        /// This action runs synchronously, unlike most of its neighbours.
        /// </summary>
        [HttpGet]
        public object GetAllDriver([FromUri]string searchValue)
        {
            return CDriver.GetAllDriver(searchValue);
        }

        [HttpGet]
        [PaQueryable]
        public async Task<object> GetAllDriverLicensing([FromUri]string searchValue, [FromUri]int? stateId)
        {
            return await CDriver.GetAllDriverLicensingASync(searchValue, stateId);
        }

        [HttpGet]
        public object GetAllDriverVehicles([FromUri]string plateNo)
        {
            return CDriver.GetAllDriverVehicles(plateNo);
        }


        [HttpGet]
        public object GetDriver([FromUri]int driverId)
        {
            return CDriver.GetDriver(driverId);
        }


        [HttpPost]
        public object AddToOfficeList([FromBody]string nationalCode)
        {
            return CDriver.AddToOfficeList(nationalCode);
        }

        [HttpGet]
        [PaQueryable]
        public IQueryable GetDriversInQuery()
        {
            return CDriver.GetDriversInQuery();
        }


        [HttpGet]

        [PaQueryable]
        public object GetDriverVehicles([FromUri]int driverId)
        {
            return CDriver.GetDriverVehicles(driverId);
        }


        [HttpGet]
        public object GetVehiclesInquery()
        {
            return CDriver.GetVehiclesInquery();
        }


        /// <summary>
        /// If the request identity is not authenticated, the action returns a null body and never
        /// calls CDriver.
        /// </summary>
        [HttpGet]
        public object GetDriverVehicleIdsInquery([FromUri]int driverId)
        {
            if (!User.Identity.IsAuthenticated)
            {
                return null;
            }
            return CDriver.GetDriverVehicleIdsInquery(driverId);
        }
        /// <summary>
        /// There is no verb attribute here, so Web API infers GET from the "Get" prefix of the
        /// action name. The role list then restricts who may call it.
        /// </summary>
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [PaQueryable]
        public object GetDriverByVehicleId([FromUri]int vehicleId)
        {
            return CDriver.GetDriverByVehicleId(vehicleId);
        }

        [HttpGet]
        public object GetDriverByVehicleGuid([FromUri] string vehicleGuid)
        {
            return CDriver.GetDriverByVehicleGuid(vehicleGuid);
        }


        /// <summary>
        /// Refunds go to the wallet service rather than to CDriver, and only the roles "1" and "2"
        /// may call this.
        /// </summary>
        [Authorize(Roles = "1,2")]
        [HttpPost]
        public async Task<object> RefundDriverLicensing([FromBody]int driverLicenseId)
        {
            return await Payment.Services.WalletService.RefundDriverLicAsync(driverLicenseId);
        }


        /// <summary>
        /// The action overwrites the caller's identity fields, collects validation errors, and
        /// calls CDriver.Save only when there are no errors.
        /// </summary>
        [HttpPost]
        public async Task<object> Save([FromBody]DriverLicensingViewModel model)
        {
            // National code, mobile number and birth date always come from the current user's
            // record, so any values the client posted for these fields are replaced.
            model.NationalCode = CurrentUser.CurrentUserInfo.NationalCode;
            model.MobileNumber = CurrentUser.CurrentUserInfo.CellPhone;
            // The stored birth date is converted with ToMiladiDateTime before it is placed on the
            // model.
            model.BirthDate = CurrentUser.CurrentUserInfo.BirthDate.ToMiladiDateTime();
            List<ErrorMessageViewModel> erroList = new List<ErrorMessageViewModel>();
            long i = 0;


            // Validate may return null. Only a non-null list is merged into erroList.
            List<ErrorMessageViewModel> licValidte = ((BaseValidateModel)model).Validate();
            if (licValidte != null)
            {
                erroList.AddRange(licValidte);
            }



            List<ErrorMessageViewModel> re = ((BaseValidateModel)model).Validate();






            // Each error message is followed by "<br/>". For example, errors "A" and "B" give
            // "A<br/>B<br/>", and the fixed notice is then appended.
            string err = "";
            foreach (ErrorMessageViewModel itm in erroList)
            {
                err += itm.ErrorMessage + "<br/>";
            }

            // The Persian notice tells the user that their data is checked online by the relevant
            // organizations, and that unedited or mismatched earlier data can cause this error. It
            // is appended to the message in every case but is sent only when errors exist.
            err += "<br/> کاربر گرامی ، با توجه به اینکه داده های شما توسط سازمانهای ذیربط به صورت برخط مورد بررسی قرار میگیرد، عدم ویرایش و یا عدم انطباق داده های قبلی شما میتواند موجب این خطا شود";

            // Any error returns an unsuccessful ServiceResult carrying the HTML message under a
            // Persian title. CDriver.Save runs only when the list is empty.
            if (erroList.Count > 0)
                return ServiceResult.GetUnSuccessful(err, null,"پيام سيستم",false);

            return await CDriver.Save(model);
        }

        [HttpPost]
        public object Update([FromBody]ViewModelDriver model)
        {
            return null;
        }

        /// <summary>
        /// This delete runs over GET, with the id taken from the query string.
        /// </summary>
        [HttpGet]
        public object Delete([FromUri]int employmentLicenseId)
        {
            return CDriver.Delete(employmentLicenseId);
        }


        [HttpGet]
        [PaQueryable]
        public IQueryable GetCurrentDriver([FromUri]string searchValue)
        {
            return CDriver.GetCurrentDriver(searchValue);
        }
        [HttpGet]
        
        public object GetDriverLicensesInQuery([FromUri]int driverId)
        {
            return CDriver.GetDriverLicensesInQuery(driverId);
        }


        [HttpGet]
        public async Task<object> GetDriverLicensingByDriverLicenseId([FromUri]int driverLicenseId)
        {
            return await CDriver.GetDriverLicensingByDriverLicenseIdAsync(driverLicenseId);
        }

        [HttpGet]
        public object GetDriverLicensingRequestFleetTypes([FromUri]int driverLicenseId)
        {
            return CDriver.GetDriverLicensingRequestFleetTypes(driverLicenseId);
        }


        [HttpGet]
        public object GetDriverLicensesByNationalCode([FromUri]string nationalCode)
        {
            return CDriver.GetDriverLicensesByNationalCode(nationalCode);
        }



        [HttpPost]
        public async Task<ServiceResult> GetDriverByUserNameOrNationalCode([FromBody]string searchValue)
        {
            return await CDriver.GetDriverByUserNameOrNationalCodeAsync(searchValue);
        }

        [HttpPost]
        public async Task<ServiceResult> DriverVehiclesAssingment([FromBody]DriverVehiclesAssignmentModel param)
        {
            return await CDriver.DriverVehiclesAssingmentAsync(param);
        }

        [HttpGet]
        public async Task<object> GetDriverByCurrentVehiclesOwner([FromUri]string searchValue)
        {
            return await CDriver.GetDriverByCurrentVehiclesOwnerAsync(searchValue);
        }


        [HttpPost]
        public async Task<ServiceResult> AcceptedStatus([FromBody]int driverLicensingId)
        {
            return await CDriver.AcceptedStatusAsync(driverLicensingId);
        }

        /// <summary>
        /// LMS image import and request update are handled by LmsManager, not CDriver.
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> ImportLmsDriverImages([FromBody]int driverLicensingId)
        {
            return await LmsManager.ImportLmsDriverImagesAsync(driverLicensingId);
        }

        [HttpPost]
        public async Task<ServiceResult> UpdateDriverRequest([FromBody]int driverLicensingId)
        {
            return await LmsManager.UpdateDriverRequestLicenseByDriverIdAsync(driverLicensingId);
        }


        [HttpPost]
        public async Task<ServiceResult> DeletedStatus([FromBody]int driverLicensingId)
        {
            return await CDriver.DeletedStatusAsync(driverLicensingId);
        }

        /// <summary>
        /// AllowAnonymous makes the licensing print for a driver id reachable without logging in.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public async Task<object> GetDriverLicensingPrint([FromUri]int driverId)
        {
            return await CDriver.GetDriverLicensingPrintAsync(driverId);
        }

        [HttpPost]
        public async Task<ServiceResult> SaveDriverVehicleRequst([FromBody]string vehicleGUID)
        {
            return await CDriver.SaveDriverVehicleRequstAsync(vehicleGUID);
        }

        /// <summary>
        /// plateNo has no binding attribute, but as a simple type Web API reads it from the query
        /// string by default.
        /// </summary>
        [HttpGet]
        [PaQueryable]
        public async Task<IQueryable> GetCurrentDriverVehicleRequests(string plateNo)
        {
            return await CDriver.GetCurrentDriverVehicleRequestsAsync(plateNo);
        }

        /// <summary>
        /// Both values come from the query string even though the verb is POST, and isOwner is
        /// false when it is omitted.
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> DeleteDriverVehicleRequest([FromUri]int driverVehiclesAssignmentsId, [FromUri]bool isOwner = false)
        {
            return await CDriver.DeleteDriverVehicleRequestAsync(driverVehiclesAssignmentsId,isOwner);
        }

        [HttpGet]
        public async Task<object> GetCurrentUserDriverVehicleRequests()
        {
            return await CDriver.GetCurrentUserDriverVehicleRequestsAsync();
        }

        [HttpPost]
        public async Task<ServiceResult> RejectDriverVehicleRequest([FromUri]int driverVehiclesAssignmentsId)
        {
            return await CDriver.RejectDriverVehicleRequestAsync(driverVehiclesAssignmentsId);
        }

        [HttpPost]
        public async Task<ServiceResult> AcceptDriverVehicleRequest([FromUri]int driverVehiclesAssignmentsId)
        {
            
            return await CDriver.AcceptDriverVehicleRequestAsync(driverVehiclesAssignmentsId);
        }
        /// <summary>
        /// Cancellation runs over GET and is limited to the roles "1" and "2". The license id and
        /// the rejection text both come from the query string.
        /// </summary>
        [Authorize(Roles = "1,2")]
        [HttpGet]
        public async Task<ServiceResult> DriverCancelLicensing([FromUri]int licenseId,[FromUri]string rejectDesc)
        {
            return await CDriver.DriverCancelLicensingAsync(licenseId,rejectDesc);
        }

        /// <summary>
        /// Both values come from the rejectParam body, and the third argument is fixed at false.
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> RejectedStatus([FromBody]rejectParam param)
        {

            return await CDriver.RejectedStatusAsync(param.driverLicensingId, param.rejectDesc, false);
        }
        /// <summary>
        /// This action has the same body shape as RejectedStatus but is limited to the listed roles
        /// and goes to a different CDriver method.
        /// </summary>
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<ServiceResult> RejectRecordInternalRequest([FromBody]rejectParam param)
        {

            return await CDriver.RejectRecordInternalRequestAsync(param.driverLicensingId, param.rejectDesc, false);
        }


    }
    
    /// <summary>
    /// Web API binds at most one body parameter per action, so the license id and the rejection
    /// text are sent together in this class.
    /// </summary>
    public class rejectParam
    {
        public string rejectDesc { get; set; }
        public int driverLicensingId { get; set; }
    }
}
