/*
 * Saves and lists weighbridge carry types for authenticated callers. Each of the two actions is a
 * one-line pass-through to a static method of WeighbridgeCarryTypesService, and the service's
 * result is returned as it is.
 */
using Elrarel.Share;
using Elrarel.Weighbridge.Models;
using Elrarel.Weighbridge.Services;
using Elrarel.Web.Share.Attributes;
using System.Web.Http;
using System.Web.Http.Description;
using PA.Framework;

namespace Elrarel.Weighbridge.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class WeighbridgeCarryTypesController : ApiController
    {
        [HttpPost]
        public async System.Threading.Tasks.Task<ServiceResult> AddUpdate([FromBody] WeighbridgeCarryTypeModel data)
        {
            return await WeighbridgeCarryTypesService.AddUpdateAsync(data);
        }

        [HttpGet]
        [PaQueryable]
        public ServiceResult GetAll()
        {
            return WeighbridgeCarryTypesService.GetAll();
        }
    }
}
