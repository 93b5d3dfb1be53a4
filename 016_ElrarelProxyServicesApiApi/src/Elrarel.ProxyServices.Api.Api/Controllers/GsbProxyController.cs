/*
 * Exposes Web API actions that each pass their arguments unchanged to the matching async method on
 * the static GsbProxyService and return its ServiceResult as is. The actions add no validation,
 * caching or error handling of their own, so any behaviour, including what fromCahce changes,
 * comes from the service.
 */
using Elrarel.Models.Payment;
using Elrarel.Models.SMS;
using Elrarel.Share;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share.ExtensionMethods;
using System;
using System.Web.Http;
using System.Web.Http.Description;
using System.Net.Http;
using Elrarel.ProxyServices.Services;

namespace Elrarel.ProxyServices.Controllers
{
    /// <summary>
    /// Both attributes sit on the class, so every action here requires an authenticated caller and
    /// is grouped under ProxyServices.
    /// </summary>
    [Authorize]
    [ShowInSwagger(true, "ProxyServices")]
    public class GsbProxyController : ApiController
    {
        /// <summary>
        /// fromCahce defaults to true, so a caller that leaves it out gets the service's behaviour
        /// for true.
        /// </summary>
        public async System.Threading.Tasks.Task<ServiceResult> Shahkar_MobileValidation(string cellNumber, string nationalCode, bool fromCahce = true)
        {
            var result = await GsbProxyService.Shahkar_MobileValidationAsync(cellNumber, nationalCode, fromCahce);
            return result;
        }

        public async System.Threading.Tasks.Task<ServiceResult> Symfa_ByPlate(string plateNo, bool fromCahce = true)
        {
            var result = await GsbProxyService.Symfa_ByPlateAsync(plateNo, fromCahce);
            return result;
        }

        public async System.Threading.Tasks.Task<ServiceResult> Symfa_ByPlateVIN(string plateNo, string vin, bool fromCahce = true)
        {
            var result = await GsbProxyService.Symfa_ByPlateVINAsync(plateNo, vin, fromCahce);
            return result;
        }

        /// <summary>
        /// birthDate is taken as an int, not a string like the other identifiers, so the caller
        /// must supply it in numeric form.
        /// </summary>
        public async System.Threading.Tasks.Task<ServiceResult> SabtAhval_PersonInfo(int birthDate, string nationalCode, bool fromCahce = true)
        {
            var result = await GsbProxyService.SabtAhval_PersonInfoAsync(birthDate, nationalCode, fromCahce);
            return result;
        }

        public async System.Threading.Tasks.Task<ServiceResult> SabtSherkat_CompanyInfo(string nationalId, bool fromCahce = true)
        {
            var result = await GsbProxyService.SabtSherkat_CompanyInfoAsync(nationalId, fromCahce);
            return result;
        }
    }
}
