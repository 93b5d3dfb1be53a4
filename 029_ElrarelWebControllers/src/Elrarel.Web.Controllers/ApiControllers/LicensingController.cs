/*
 * Exposes the licensing workflow: LMS imports, inquiries, accept and reject decisions,
 * cancellation, guest submissions, refunds, certificate printing and list queries. Nearly every
 * action forwards its input to a static CLicensing method, while LMS image import goes to
 * LmsManager and refunds go to WalletService. The class-level Authorize requires an authenticated
 * caller, and AllowAnonymous opens the detail lookups and certificate printing. Per-action Roles
 * lists narrow who may call several of the rest. Several POST actions take a single int from the
 * body.
 */
using Elrarel.Payment.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.Services;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using PA.Framework;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class LicensingController : ApiController
    {

        #region LMS
        /// <summary>
        /// Roles is a comma-separated list, and a caller in any one of these roles passes. This
        /// check applies on top of the class-level authentication.
        /// </summary>
        [HttpPost()]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<ServiceResult> ImportLmsRequestImages([FromBody] int LicensingId)
        {
            return await LmsManager
                    .ImportVehicleImagesAsync(LicensingId);

        }

        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost()]
        public async Task<ServiceResult> ImportLmsVehicleRequestByLicensingId([FromBody] int LicensingId)
        {
            return await CLicensing
                    .ImportLmsVehicleRequestByLicensingIdAsync(LicensingId);
        }
        #endregion

        /// <summary>
        /// AllowAnonymous overrides the class-level Authorize, so this lookup answers callers who
        /// are not signed in.
        /// </summary>
        [AllowAnonymous]
        [HttpGet()]
        public async Task<object> LicensingDetailsByLicensingId([FromUri] int licensingId)
        {
            return await CLicensing.LicensingDetailsByLicensingIdAsync(licensingId);

        }

        [AllowAnonymous]
        [HttpGet()]
        public async Task<object> LicensingDetailsByPlateNo([FromUri] int plateNo)
        {
            return await CLicensing.LicensingDetailsByPlateNoAsync(plateNo);
        }


        /// <summary>
        /// Only role 1 may change the request type.
        /// </summary>
        [Authorize(Roles = "1")]
        [HttpPost]
        public async Task<ServiceResult> LicensingChangeRequestType([FromBody] int licensingId)
        {
            return await CLicensing.LicensingChangeRequestTypeAsync(licensingId);
        }


        [Authorize(Roles = "1,2")]
        [HttpPost()]
        public async Task<ServiceResult> CancelLicensing([FromBody] LicenseReActionModel param)
        {
            // Only LicenseId and Description of the posted model are passed on, and only roles 1
            // and 2 may cancel.
            return await CLicensing.CancelLicensingAsync(param.LicenseId, param.Description);
        }




        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpGet()]
        public async Task<ServiceResult> LMS_AcceptByLicensingId([FromUri] int licensingId)
        {
            // This endpoint always passes false as the second argument; LMS_RejectByLicensingId
            // below also receives false.
            return await CLicensing.LMS_AcceptByLicensingIdAsync(licensingId, false);

        }


        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpGet()]
        public async Task<ServiceResult> RejectRecordInternalRequest([FromUri] int licensingId, [FromUri] string desc)
        {
            return await CLicensing.RejectRecordInternalRequestAsync(licensingId, desc);
        }

        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpGet()]
        public async Task<ServiceResult> LMS_RejectByLicensingId([FromUri] int licensingId, [FromUri] string desc)
        {
            // LMS_RejectByLicensingId is awaited directly, with the rejection text taken from the
            // query string as desc.
            return await CLicensing.LMS_RejectByLicensingId(licensingId, desc, false);

        }


        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost()]
        public async Task<ServiceResult> InquiryUtcmsWithTranslate([FromBody] int licensingId)
        {
            // Supplies only the licensing id, with null for both plate and VIN. The plate/VIN
            // endpoint below calls the same method with id 0 instead.
            return await CLicensing.InquiryUtcmsWithTranslateAsync(licensingId, null, null);

        }

        [HttpPost()]
        public async Task<ServiceResult> InquiryUtcmsWithTranslateViaPlateVin([FromBody] Elrarel.Utcms.Models.InquiryModel param)
        {
            // The plate is forwarded as text only when PlateValidation accepts it. A plate that
            // fails validation reaches InquiryUtcmsWithTranslateAsync as null next to param.Vin.
            var plate = param.PlateNo.PlateValidation() ? param.PlateNo.ToString() : null;
            return await CLicensing.InquiryUtcmsWithTranslateAsync(0, plate, param.Vin);
        }

        [HttpPost()]
        public async Task<ServiceResult> InquiryUtcmsWithTranslateByGUID([FromBody] string licensingGUID)
        {
            return await CLicensing.InquiryUtcmsWithTranslateByGUIDAsync(licensingGUID);

        }


        [HttpGet()]
        [PaQueryable]
        public async Task<IQueryable> LicensingList([FromUri] string plateNo, [FromUri] int licenseStatusId, [FromUri] int isNewLicense)
        {
            return await CLicensing.LicensingListAsync(plateNo, licenseStatusId, isNewLicense);
        }


    
        /// <summary>
        /// Anonymous like the detail lookups, so a certificate can be requested by GUID without
        /// signing in.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public async Task<object> PrintLicensingCertByGUID([FromUri] string LicensingGUID)
        {
            return await CLicensing.PrintLicensingCertByGUIDAsync(LicensingGUID);
        }


        [HttpPost]
        public async Task<ServiceResult> SaveLicensingGuest([FromBody] GuestLicensingViewModel param)
        {
            // ToEnglishNumbers runs on both parts of the posted model before saving. Any return
            // value is discarded, so only changes it makes to those objects reach
            // SaveLicensingGuestAsync.
            param.guestLicensing.ToEnglishNumbers();
            param.guestVehicle.ToEnglishNumbers();
            return await CLicensing.SaveLicensingGuestAsync(param);
        }



        [Authorize(Roles = "1,2")]
        [HttpPost()]
        public async Task<ServiceResult> RefundLicensing([FromBody] int licensingId)
        {
            // Refunds go to WalletService.RefundVehicleLicAsync rather than CLicensing and are
            // limited to roles 1 and 2.
            return await WalletService.RefundVehicleLicAsync(licensingId);
        }

        [HttpPost()]
        public async Task<ServiceResult> ReferOperator([FromBody] int licensingId)
        {
            return await CLicensing.ReferOperatorAsync(licensingId);
        }



        [HttpGet()]
        public object GetLicensingByVehicleId([FromUri] int vehicleId)
        {
            return CLicensing.GetLicensingByVehicleId(vehicleId);

        }


        [HttpGet()]
        public object GetLicensingByLicensingId([FromUri] int licensingId)
        {
            return CLicensing.GetLicensingByLicensingId(licensingId);

        }


        [HttpGet()]
        public object GetLicensingDetailsByVehicleId([FromUri] int vehicleId)
        {
            return CLicensing.GetLicensingDetailsByVehicleId(vehicleId);

        }


        [HttpGet()]
        public object LicensingDetails([FromUri] int licensingId)
        {
            return CLicensing.LicensingDetails(licensingId);

        }


        [HttpGet()]
        [PaQueryable]
        public IQueryable GetListLicensingVehicles([FromUri] string plateNo, [FromUri] int requestStatus, [FromUri] string fleetResult, [FromUri] DateTime? requestDate)
        {
            // requestDate is nullable, while requestStatus here is a plain int.
            return CLicensing.GetListLicensingVehicles(plateNo, requestStatus, fleetResult, requestDate);
        }


        [HttpGet()]
        [PaQueryable]
        public IQueryable GetListLicensingVehiclesWithConstTables([FromUri] string requestedByUser, [FromUri] string plateNo, [FromUri] int? requestStatus, [FromUri] string fleetResult, [FromUri] DateTime? requestDate)
        {
            // requestStatus is nullable here, unlike in GetListLicensingVehicles, and
            // requestedByUser is added as a filter value.
            return CLicensing.GetListLicensingVehiclesWithConstTables(requestedByUser, plateNo, requestStatus, fleetResult, requestDate);
        }



        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpGet()]
        [PaQueryable]
        public async Task<IQueryable> GetListLicensingWithUTCMSData([FromUri] string requestedByUser, [FromUri] string plateNo, [FromUri] int? requestStatus, [FromUri] string fleetResult, [FromUri] DateTime? requestDate)
        {
            return await CLicensing.GetListLicensingWithUTCMSDataAsync(requestedByUser, plateNo, requestStatus, fleetResult, requestDate);
        }


        [HttpGet()]
        [PaQueryable]
        public IQueryable ListCheckOperator([FromUri] int isChecked)
        {
            return CLicensing.ListCheckOperator(isChecked);
        }

        [HttpGet()]
        public object GetEditable([FromUri] string vin, [FromUri] string plateNo)
        {
            // plateNo is converted with ToInt32 before the call. The result is wrapped in Ok(...),
            // so Web API builds a 200 response around it instead of returning a bare object.
            return Ok(CLicensing.GetEditable(vin, plateNo.ToInt32()));
        }

        /// <summary>
        /// Has no verb attribute; the Get prefix routes it as GET.
        /// </summary>
        [PaQueryable]
        public IQueryable GetClientListLicensingVehicles([FromUri] string plateNo)
        {
            return CLicensing.GetClientListLicensingVehicles(plateNo);
        }

        [PaQueryable]
        public IQueryable GetVehiclesByOwner([FromUri] string plateNo)
        {
            return CLicensing.GetVehiclesByOwner(plateNo);
        }

        [Authorize(Roles = "1,2")]
        [HttpGet()]
        public ServiceResult ConfirmByLicensingId([FromUri] int type, [FromUri] int[] licensingIds)
        {
            return CLicensing.ConfirmByLicensingId(type, licensingIds);
        }

        [HttpGet()]
        public object GetFleetResultList()
        {
            return CLicensing.GetFleetResultList();
        }


        [HttpGet]
        public ServiceResult Update([FromUri] Licensing licensing, [FromUri] string model)
        {
            throw new Exception("Licensing Update");

        }

        [HttpGet()]
        public object GetSupportedTypes([FromUri] bool? isMotorcycle)
        {
            return CLicensing.GetSupportedTpes(isMotorcycle);
        }

    }
}
