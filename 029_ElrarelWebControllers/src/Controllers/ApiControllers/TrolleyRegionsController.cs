/*
 * Web API actions list, add, remove and fetch trolley regions by passing each call to
 * CTrolleyRegions. No role is checked, so only authentication is required. Removal runs over GET
 * with the id from the query string.
 */
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using Elrarel.Share;
using System.Linq;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class TrolleyRegionsController : ApiController
    {
        [HttpGet]
        public IQueryable TrolleyRegionsList()
        {
            return CTrolleyRegions.TrolleyRegionsList();
        }

        [HttpPost]
        public ServiceResult TrolleyRegionsAdd([FromBody]TrolleyRegions trolleyRegion)
        {
            // Only Title and ListOrder reach CTrolleyRegions, and a null body throws before the
            // call.
            return CTrolleyRegions.TrolleyRegionsAdd(trolleyRegion.Title, trolleyRegion.ListOrder);
        }

        [HttpGet]
        public ServiceResult TrolleyRegionsRemove([FromUri]int trolleyRegionId)
        {
            return CTrolleyRegions.TrolleyRegionsRemove(trolleyRegionId);
        }

        [HttpGet]
        public object TrolleyRegionsGetById([FromUri]int trolleyRegionId)
        {
            return CTrolleyRegions.TrolleyRegionsGetById(trolleyRegionId);
        }
    }
}
