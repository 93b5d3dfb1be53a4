/*
 * Serves vehicle classes over Web API for authenticated callers. Each action forwards to
 * VehicleClassesService and returns its ServiceResult.
 */
using Elrarel.Share;
using Elrarel.Weighbridge.Models;
using Elrarel.Weighbridge.Services;
using Elrarel.Web.Share.Attributes;
using System.Web.Http;
using System.Web.Http.Description;

namespace Elrarel.Weighbridge.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class PVehicleClassesController : ApiController
    {
        [HttpPost]
        public async System.Threading.Tasks.Task<ServiceResult> AddUpdate([FromBody] VehicleClasseModel data)
        {
            return await VehicleClassesService.AddUpdateAsync(data);
        }

        /// <summary>
        /// Returns a ServiceResult rather than an IQueryable, with no query attribute.
        /// </summary>
        [HttpGet]
        public ServiceResult GetAll()
        {
            return VehicleClassesService.GetAll();
        }
    }
}
