/*
 * Exposes one authenticated GET action that takes a driver license id from the query string,
 * passes it to DriverVehiclesService.UpdateUtcmsDriverVehiclesAsync and returns that ServiceResult
 * unchanged.
 */
using Elrarel.Share;
using Elrarel.Utcms.Services;
using Elrarel.Web.Share.Attributes;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Utcms.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class DriverVehiclesController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> UpdateUtcmsDriverVehicles([FromUri] int DriverlicenseId)
        {
            return await DriverVehiclesService.UpdateUtcmsDriverVehiclesAsync(DriverlicenseId);
        }
    }
}
