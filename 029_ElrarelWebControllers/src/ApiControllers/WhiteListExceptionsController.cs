/*
 * Manages whitelist exception commands and the vehicles attached to them, covering saving,
 * deleting and searching by plate or search text. Each action forwards to one CWhiteListExceptions
 * instance held by the controller. Saves and deletes await the service, while the three reads run
 * synchronously.
 */
using System.Threading.Tasks;
using System.Web.Http;

using Elrarel.Web.Controllers.Model;
using Elrarel.Web.Controllers.Services;
using PA.Framework;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class WhiteListExceptionsController : ApiController
    {
        /// <summary>
        /// Web API creates a controller per request, so this service object, made in the
        /// constructor, is not shared across requests.
        /// </summary>
        private readonly CControllers.CWhiteListExceptions WhiteListServices;

        public WhiteListExceptionsController()
        {
            WhiteListServices = new CControllers.CWhiteListExceptions();
        }

        /// <summary>
        /// Every action here, reads included, allows the same role list; membership in any one
        /// listed role is enough.
        /// </summary>
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<object> Save([FromBody] WhiteListExceptionCommandsModel dataModel)
        {
            return await WhiteListServices.Save(dataModel);
        }

        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<object> SaveWhiteExceptionVehicles([FromBody]WhiteListExceptionVehiclesModel dataModel)
        {
            return await WhiteListServices.SaveWhiteExceptionVehiclesAsync(dataModel);
        }



        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<object> DeleteWhiteListExceptionCommands([FromBody] int whiteExceptionId)
        {
             // Both delete actions bind a bare integer id from the body.
             return await  WhiteListServices.DeleteWhiteListExceptionCommands(whiteExceptionId);
        }

        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<object> DeleteWhiteListExceptionVehicles([FromBody] int WhiteListExceptionVehiclesId)
        {
            return await WhiteListServices.DeleteWhiteListExceptionVehicles(WhiteListExceptionVehiclesId);
        }

        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpGet]
        public object GetAllWhiteListExceptionVehicles(string plaqNo)
        {
            return WhiteListServices.GetAllWhiteListExceptionVehicles(plaqNo);
        }

        [HttpGet]
        [PaQueryable]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public object GetAllWhiteListException(string searchValue)
        {
            return WhiteListServices.GetAllWhiteListException(searchValue);
        }

        [HttpGet]
        [PaQueryable]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public object GetAllAssingmentWhiteList([FromUri]string plateNo,[FromUri]System.Collections.Generic.List<int> filtering)
        {
            return WhiteListServices.GetAllAssingmentWhiteList(plateNo,filtering);
        }
    }
}
