/*
 * Lists development request types, subsystems and requests through DevRequsetService, with the
 * request list returned as IQueryable.
 */
using PA.Framework;
using System.Linq;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class DevRequestController : ApiController
    {
        [HttpGet]
        public object DevelopTypes()
        {
            return CControllers.DevRequsetService.DevelopTypes();
        }

        [HttpGet]
        public object SubSystems()
        {
            return CControllers.DevRequsetService.SubSystems();
        }


        /// <summary>
        /// Only this list carries PaQueryable.
        /// </summary>
        [HttpGet]
        [PaQueryable]
        public IQueryable Requests()
        {

            return CControllers.DevRequsetService.Requests();
        }

    }
}
