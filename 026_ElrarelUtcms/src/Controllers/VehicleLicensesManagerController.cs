/*
 * Two GET actions forward a tracking code or a numeric plate number to
 * VehicleLicensesManagerService and return its ServiceResult. Unlike the other controllers, this
 * one carries no Authorize attribute.
 */
using Elrarel.Share;
using Elrarel.Utcms.Services;
using Elrarel.Web.Share.Attributes;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Utcms.Controllers
{
    [ShowInSwagger(true, "UtcmsServices")]
    public class VehicleLicensesManagerController : ApiController
    {
        /// <summary>
        /// trackingCode has no [FromUri], but Web API binds simple types from the query string by
        /// default.
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> ImportVehicleLicenseByTrackingCode(string trackingCode)
        {
            return await VehicleLicensesManagerService.ImportVehicleLicenseByTrackingCodeAsync(trackingCode);
        }

        [HttpGet]
        public async Task<ServiceResult> ImportVehicleLicenseByPlateNo(int plateNo)
        {
            return await VehicleLicensesManagerService.ImportVehicleLicenseByPlateNoAsync(plateNo);
        }
    }
}
