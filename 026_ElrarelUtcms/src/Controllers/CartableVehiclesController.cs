/*
 * Authorized Web API controller that fetches a cartable vehicle license by passing the
 * query-string parameters to CartableVehiclesService, but only after checking a database-backed
 * setting that turns the cartable services on or off.
 */
using Elrarel.Share;
using Elrarel.Utcms.CartableServices.Services;
using Elrarel.Web.Share.Attributes;
using static Elrarel.Web.Share.SystemSettings;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Utcms.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "CartableServices")]
    public class CartableVehiclesController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> GetCartableVehicleLicense([FromUri]int utcmsLicenseId, [FromUri]int plateNo, [FromUri]bool withSymfaInsurance = false,
                                                                   [FromUri]bool withDrivers = true, [FromUri]bool withSipaad = true, [FromUri]string nationalCodeId = "")
        {
            // When the setting is off, the request still succeeds at HTTP level but returns an
            // unsuccessful ServiceResult with a fixed message, and the service is never called.
            if (!DbSettingItems.UtcmsCartableServiceIsEnable)
                return ServiceResult.GetUnSuccessful("شما به سرویسهای کارتابل دسترسی ندارید");

            // By default drivers and Sipaad data are requested and Symfa insurance is not.
            return await CartableVehiclesService.GetCartableVehicleLicenseAsync(utcmsLicenseId, plateNo, withSymfaInsurance, withDrivers, withSipaad, nationalCodeId);
        }
    }
}
