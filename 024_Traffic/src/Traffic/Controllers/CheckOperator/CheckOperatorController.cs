/*
 * A Web API controller for reviewing vehicle traffic records. Each action passes its arguments
 * unchanged to the matching static method on CheckOperatorService and returns that method's
 * result, so all filtering, lookup and saving rules live in the service.
 */
using System;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Models.Traffic;
using Elrarel.Traffic.Services;
using Elrarel.Web.Share.Attributes;
using Elrarel.Share;
using System.Linq;
using Elrarel.Web.Share;

namespace Elrarel.Traffic.Controllers
{
    /// <summary>
    /// Only callers in one of the listed roles can reach any action here, because the attribute is
    /// on the class.
    /// </summary>
    [Authorize(Roles = "1,2,5,9,10,11,12,14")]
    [ShowInSwagger(true, "Developers")]

    public class CheckOperatorController : ApiController
    {

        /// <summary>
        /// The query comes back unexecuted, and the PaQueryable attribute applies its own handling
        /// before the response is produced.
        /// </summary>
        [HttpGet]
        [PA.Framework.PaQueryable]
        public async Task<IQueryable> CheckOperatorList(int plateNo, DateTime? trafficDateFrom, DateTime? trafficDateTo, int checkedState)
        {
            return await CheckOperatorService.CheckOperatorListAsync(plateNo, trafficDateFrom, trafficDateTo, checkedState);
        }
        [HttpGet]
        public async Task<ServiceResult> TrafficVehiclePicture(int trafficId)
        {
            return await CheckOperatorService.TrafficVehicleImageAsync(trafficId);
        }
        [HttpGet]
        public async Task<ServiceResult> TrafficPlatePicture(int trafficId)
        {
            return await CheckOperatorService.TrafficPlateImageAsync(trafficId);
        }
        /// <summary>
        /// The model is bound from the request body, and the service reports a missing record as an
        /// unsuccessful result rather than an error.
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> SaveCheckOperator(CheckOperatorModel param)
        {
            return await CheckOperatorService.SaveCheckOperatorAsync(param);
        }
    }
}
