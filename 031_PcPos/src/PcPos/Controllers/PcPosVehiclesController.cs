/*
 * Exposes authorized vehicle-license endpoints for PC POS clients, mostly thin wrappers over
 * VehiclesService, LmsManager, OthServices and ProductService. Before forwarding, several
 * endpoints overwrite the client's validation flags with values from DbSettingItems, so server
 * settings decide validation rather than the request. Inquiry endpoints wrap raw UTCMS results in
 * a successful result. GetLicPrice reduces a product price to a PricePTypeModel, and the
 * role-restricted endpoints accept only a fixed list of role ids.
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
using System.Data.Entity;
using Elrarel.Web.Share.Security;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Payment.Services;
using Elrarel.Models.Payment;
using Elrarel.Web.PcPos.Models;

namespace Elrarel.Web.PcPos.Controllers
{
    [Authorize()]
    [ShowInSwagger(true, "Developers")]
    public class PcPosVehiclesController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> GetLicensingInfo([FromUri]string vin, [FromUri]string plateNo)
        {
            var r = await VehiclesService.GetLicensingInfoAsync(vin, plateNo);
            return r;
        }
        [HttpPost]
        public async Task<ServiceResult> ImportVeicleRequestLicense([FromBody]LicenseInquiryImportAndResultModel param)
        {
            // Replaces any ValidateData the client sent with the national-code validation setting.
            param.ValidateData = SystemSettings.DbSettingItems.UserRegisteration_Service_ValidateNationalCode;
            return await LmsManager.ImportVehicleRequestLicenseByParamsAsync(param, true);
        }
        /// <summary>
        /// Callable only by the listed role ids, in addition to the class-level authorization.
        /// </summary>
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<ServiceResult> ImportVehiclRequestLicenseFromDbWithUserRegistration([FromBody]UserRegistrationModel param)
        {
            // Both validation flags come from server settings, overriding whatever the client
            // sent, before registration and import run.
            param.IsValidateNationalCodeNeeded = SystemSettings.DbSettingItems.UserRegisteration_Service_ValidateNationalCode;
            param.IsValidateCellPhoneNeeded = SystemSettings.DbSettingItems.UserRegisteration_Service_ValidateMobileNo;
            var re = await VehiclesService.ImportVehiclRequestLicenseFromDbWithUserRegistrationAsync(param);
            return re;
        }


        [HttpPost]
        public async Task<ServiceResult> ImportVehiclRequestLicenseFromDb([FromBody]LicenseInquiryImportAndResultModel param)
        {
            param.ValidateData = SystemSettings.DbSettingItems.UserRegisteration_Service_ValidateNationalCode;
            var re = await LmsManager.ImportVehicleRequestLicenseFromDBAsync(param, true);
            return re;
        }
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<ServiceResult> VehicleRequestDetails([FromBody]LicenseInquiryImportAndResultModel param)
        {
            try
            {
                param.ValidateData = SystemSettings.DbSettingItems.UserRegisteration_Service_ValidateNationalCode;
                // The third argument is true when the request has no usable VIN (null, empty or
                // whitespace). The fourth repeats the server-set ValidateData.
                return await LmsManager.VehicleRequestLicenseDetailsAsync(param, true,param.Vin.IsNullOrEmptyOrWhiteSpace(), param.ValidateData);
            }
            catch (Exception ex)
            {
                // Exceptions from the details lookup reach the client as an unsuccessful result
                // carrying only the exception message.
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
        [HttpPost]
        public async Task<ServiceResult> VehicleRequestSavein([FromBody]LicenseInquiryImportAndResultModel param)
        {
            param.ValidateData = SystemSettings.DbSettingItems.UserRegisteration_Service_ValidateNationalCode;
            // PlateNo is converted to a string here and back to an integer inside
            // GetRequestStatusAsync. Only Vin and PlateNo reach that method.
            return await VehiclesService.GetRequestStatusAsync(param.Vin, param.PlateNo.ToString());
        }
        [HttpPost]
        public async Task<ServiceResult> ImportVehiclRequestLicenseImages([FromBody]int licensingId)
        {
            return await LmsManager.ImportVehicleImagesAsync(licensingId);

        }
        [HttpGet]
        public async Task<ServiceResult> VehicleUtcmsInquiryByPlateVin([FromUri]string plateNo, [FromUri]string vin)
        {
            // Whatever the inquiry returns is reported as success with the text ok, and the caller
            // judges the wrapped UTCMS result. The plate-only inquiry below works the same way.
            var result = await OthServices.GetLicenseStatusByPlateVinNoAsync(plateNo, vin);
            return ServiceResult.GetSuccessful("ok", result);
        }
        [HttpGet]
        public async Task<ServiceResult> VehicleUtcmsInquiryByPlate([FromUri]string plateNo)
        {
            var result = await OthServices.GetLicenseStatusByPlateNoAsync(plateNo);
            return ServiceResult.GetSuccessful("ok", result);
        }
        [HttpGet]
        public async Task<string> GetCarCategoryById([FromUri]int typeId)
        {
           var result= await VehiclesService.GetCarCategoryByIdAsync(typeId);
            return result;
        }
        [HttpGet]
        public async Task<PricePTypeModel> GetLicPrice([FromUri]int categoryId, [FromUri]int carUsageId, [FromUri]bool isNewLic, [FromUri]int licensingId)
        {
            // The fourth argument is fixed to false for this endpoint, while categoryId,
            // carUsageId, isNewLic and licensingId pass through unchanged.
            var resultPrice = await ProductService.VehicleLicensePriceAsync(categoryId, carUsageId, isNewLic,false,licensingId);
            if (resultPrice.IsSuccessful)
            {
                // Both nullable fields are unwrapped with Value, which throws if the product has
                // no type id or no amount.
                var productDetails = (ProductModel)resultPrice.ReturnValue;
                var result = new PricePTypeModel()
                {
                    PTypeId = productDetails.ProductTypeId.Value,
                    Amount = productDetails.Amount.Value
                };

                return
                result;
            }
            // A failed price lookup returns null, so the client gets no price rather than an error
            // message.
            return null;
        }
        [HttpGet]
        public async Task<ServiceResult> VehicleLicensePriceInvoiceDetailsAsync([FromUri]int categoryId, [FromUri]int carUsageId, [FromUri]bool isNewLic, [FromUri]int licensingId)
        {
            // Returns the service result as it is, so failures reach the client with their
            // message.
            return await ProductService.VehicleLicensePriceInvoiceDetailsAsync(categoryId, carUsageId, isNewLic, false, licensingId); 
        }
    }
}
