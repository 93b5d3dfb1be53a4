/*
 * Exposes authenticated Web API endpoints for driver license requests, mostly by passing the query
 * or body value straight to a static service (DriversService, LmsManager, PublicServices or
 * ProductService) and returning its result. Two actions go further: one chains a validated detail
 * lookup by tracking code into the registration import, and one turns a product price result into
 * a PricePTypeModel holding only the product type id and amount.
 */
using System;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Elrarel.Share;
using Elrarel.Web.PcPos.Services;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using static Elrarel.Web.Share.Const;
using Elrarel.Utcms.Services;
using Elrarel.Utcms.Models;
using System.Threading.Tasks;
using Elrarel.Web.Users.Models;
using Elrarel.Share.Extensions;
using static Elrarel.Web.Share.SystemSettings;
using Elrarel.Web.PcPos.Models;
using Elrarel.Payment.Services;
using Elrarel.Models.Payment;

namespace Elrarel.Web.PcPos.Controllers
{
    /// <summary>
    /// Applies to every action below, so anonymous requests are rejected before any service is
    /// called.
    /// </summary>
    [Authorize()]
    [ShowInSwagger(true, "Developers")]
    public class PcPosDriversController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> GetDriverLicensingInfo([FromUri]string nationalCode)
        {
            return await DriversService.GetDriverLicensingInfo(nationalCode);           
        }
        [HttpPost]
        public async Task<ServiceResult> UpdateDriverRequestLicenseByDriverId([FromBody]int driverLicensingId)
        {
            return await LmsManager.UpdateDriverRequestLicenseByDriverIdAsync(driverLicensingId );
        }
        [HttpPost]
        public async Task<ServiceResult> ImportDriverRequestLicenseFromDb([FromBody]LicenseInquiryImportAndResultModel param)
        {
            return await LmsManager.ImportDriverRequestLicenseFromDBAsync(param, true);
        }
        /// <summary>
        /// The role list here narrows the class-level rule: the caller must be authenticated and
        /// hold one of these roles.
        /// </summary>
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<ServiceResult> ImportDriverRequestLicenseFromDbWithUserRegistration([FromBody]UserRegistrationModel param)
        {

            return await DriversService.ImportDriverRequestLicenseFromDbWithUserRegistrationAsync(param);

        }
        [HttpPost]
        public async Task<ServiceResult> ImportDriverRequestLicenseFullByTrackingCode([FromBody]string trackingCode)
        {
            // ValidateData is set so the details are checked before being handed to the import
            // step.
            var result = await LmsManager.DriverRequestDetailsAsync(new LicenseInquiryImportAndResultModel() { TrackingCode = trackingCode, ValidateData = true }, true);
            if (result.IsSuccessful)
            {
               // The cast requires a successful lookup to carry a UserRegistrationModel in
               // ReturnValue; any other type throws InvalidCastException here.
               return await DriversService.ImportDriverRequestLicenseFromDbWithUserRegistrationAsync((UserRegistrationModel)result.ReturnValue);
            }
            // A failed lookup is returned unchanged, so the caller sees its message and no import
            // is attempted.
            return result;
        }
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<ServiceResult> DriverRequestDetails([FromBody]LicenseInquiryImportAndResultModel param)
        {
            return await LmsManager.DriverRequestDetailsAsync(param);
        }
        [HttpPost]
        public async Task<ServiceResult> ImportDriverRequestLicenseImages([FromBody]int driverLicensingId)
        {
            return null;
        }
        [HttpGet]
        public async Task<ServiceResult> DriverUtcmsInquiry([FromUri]string nationalCode)
        {
            var result = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(nationalCode);
            // Always reports success with the message "ok" and places the raw inquiry result in
            // the payload.
            return ServiceResult.GetSuccessful("ok", result);
        }
        [HttpGet]
        public async Task<PricePTypeModel> GetLicPrice([FromUri]int categoryId, [FromUri]bool isNewLic, [FromUri]int driverLicenseId)
        {
            // The same three arguments as DriverLicensePriceInvoiceDetailsAsync are used, but only
            // the price result is read here.
            var resultPrice=  await ProductService.DriverLicensePriceAsync(categoryId,isNewLic,driverLicenseId);
            if (resultPrice.IsSuccessful)
            {
                // Both ProductTypeId and Amount are read with .Value, so either being null throws
                // InvalidOperationException.
                var productDetails = (ProductModel)resultPrice.ReturnValue;
                var result = new PricePTypeModel()
                {
                    PTypeId = productDetails.ProductTypeId.Value,
                    Amount = productDetails.Amount.Value
                };

               return
               result;
            }
            // A failed price lookup yields null rather than a ServiceResult with the failure
            // message.
            return null;
        }

       
        [HttpGet]
        public async Task<ServiceResult> DriverLicensePriceInvoiceDetailsAsync([FromUri]int categoryId, [FromUri]bool isNewLic, [FromUri]int driverLicenseId)
        {
            return await ProductService.DriverLicensePriceInvoiceDetailsAsync(categoryId, isNewLic, driverLicenseId); 
        }
    }
}
