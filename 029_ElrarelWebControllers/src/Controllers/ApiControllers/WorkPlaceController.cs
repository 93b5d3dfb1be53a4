/*
 * Expression-bodied Web API actions manage work places and the links between users and work
 * places, each one awaiting a CWorkPlaces method and returning its result. The class-level
 * Authorize covers every action. Actions that read or change other users' work-place links add a
 * role list, while the current user's own list, the general search, and save or delete of a work
 * place need only authentication. The id and username for the POST actions come from the request
 * body.
 */
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Controllers.Model;
using Elrarel.Share;
using System;
using System.Web.Http;
using System.Threading.Tasks;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class WorkPlaceController : ApiController
    {
        [HttpGet]
        public async Task<object> InQuery(string searchValue) => await CWorkPlaces.InQuery(searchValue);

        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpGet]
        public async Task<object> GetAllUserWorkPlaces(string searchValue) => await CWorkPlaces.GetAllUserWorkPlaces(searchValue);

        /// <summary>
        /// Takes no parameters, so the result depends only on the calling user as CWorkPlaces
        /// resolves them.
        /// </summary>
        [HttpGet]
        public async Task<object> GetCurrentUserWorkPlaces() => await CWorkPlaces.GetCurrentUserWorkPlaces();

        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<object> DeleteUserWorkPlcace([FromBody]int id) => await CWorkPlaces.DeleteUserWorkPlcace(id);

        /// <summary>
        /// Deletes a work place by body id. Unlike DeleteUserWorkPlcace, it carries no role list,
        /// so any authenticated caller can reach it.
        /// </summary>
        [HttpPost]
        public async Task<object> Delete([FromBody]int id) => await CWorkPlaces.Delete(id);

        [HttpPost]
        public async Task<object> Save([FromBody]WorkPlaces data) => await CWorkPlaces.Save(data);


        [HttpPost]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<object> SaveUserWorkPlace([FromBody]UserWorkPlaceModel data) => await CWorkPlaces.SaveUserWorkPlace(data);

        /// <summary>
        /// The username arrives as a raw body string rather than in the URI, and the action carries
        /// no role list.
        /// </summary>
        [HttpPost]
        public async Task<object> GetUserWorkPlaceWithUserName([FromBody]string username) => await CWorkPlaces.GetUserWorkPlaceWithUserName(username);
    }
}
