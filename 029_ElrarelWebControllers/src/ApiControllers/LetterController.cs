/*
 * Returns the service's result for printing an insurance letter that matches a driver license
 * GUID.
 */
using Elrarel.Web.Controllers.Services;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class LetterController : ApiController
    {
        /// <summary>
        /// AllowAnonymous overrides the class-level Authorize, so this action needs no login.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        public async Task<Elrarel.Share.ServiceResult> PrintInsuranceLetterByDriverGuid([FromUri] string driverLicenseGUID)
        {
            var result = await CControllers.LetterService.PrintInsuranceLetterByGuidAsync(driverLicenseGUID);
            return result;
        }
    }
}
