/*
 * Exposes HTTP GET endpoints that pass query-string values to static Fennodex service classes and
 * return their ServiceResult unchanged; the class-level Authorize attribute makes every action
 * require an authenticated caller.
 */
using Elrarel.Share;
using Elrarel.Web.Share.Attributes;
using Elrarel.Customize.Fennodex.Services;
using Elrarel.ValsaVanAPIProxy.Models;
using System.Web.Http;
using System.Threading.Tasks;

namespace Elrarel.Customize.Fennodex.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "FennodexServices")]
    public class FennodexVehicleController : ApiController
    {
        #region Test Method
        /// <summary>
        /// Sends a fixed test text to a hard-coded number on each call, taking no input from the
        /// request.
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> SMS()
        {
            return await FennodexSmsService.SendSmsAsync("09120000000", "test");
        }
        #endregion

        [HttpGet]
        public async Task<ServiceResult> Catroll([FromUri]string vin)
        {
            return await FennodexVehiclesService.CartollAsync(vin);
        }

        [HttpGet]
        public async Task<ServiceResult> DebtInquiry([FromUri]string plateNo)
        {
            return await FennodexVehiclesService.DebtInquiryAsync(plateNo);
        }

        [HttpGet]
        public async Task<ServiceResult> AddVehicle([FromUri]string vin, [FromUri]string plate, [FromUri]string userName)
        {
            // The userName query value becomes userIdentifier on the post model, while vin and
            // plate pass through as given.
            return await FennodexVehiclesService.AddVehicleAsync(new NewVehiclePostModel
            {
                plate = plate,
                vin = vin,
                userIdentifier = userName
            });
        }

        [HttpGet]
        public async Task<ServiceResult> SymfaStatus([FromUri]string vin, [FromUri]string plateNo)
        {
            // This action calls FennodexVehiclesDbService, a different static class from the one
            // the other vehicle actions use.
            return await FennodexVehiclesDbService.SymfaStatusAsync(vin, plateNo);
        }
    }
}
