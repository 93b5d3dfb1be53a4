/*
 * Exposes support actions over Web API behind two Authorize attributes and a ShowInSwagger
 * attribute with group "Developers". Only Test produces data: it reads the caller's state from
 * CurrentUser.
 */
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.Swagger.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    [Authorize(Users = "operator1,operator2")]
    public class SupportController : ApiController
    {
        #region Methods
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        [HttpGet]
        public async Task<object> ChangeMobileNumber(string userName, string newMobileNumber)
        {
            return null;
        }
        [HttpGet]
        public object Test()
        {
            // The response is either a user-info object or the boolean false, so callers must
            // handle both shapes.
            if (CurrentUser.IsAuthenticated)
            {
                return CurrentUser.CurrentUserInfo;
            }
            return false;
        }
        #endregion
    }
}
