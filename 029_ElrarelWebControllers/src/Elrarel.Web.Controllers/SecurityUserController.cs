/*
 * Gives authenticated callers three GET actions, each of which passes straight to CSecurityUser.
 */
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.Share.Attributes;
using System.Linq;
using System.Web.Http;

namespace Elrarel.Web.Controllers
{
    [Authorize]
    [ShowInSwagger(tag:"Developers")]
    public class SecurityUserController : ApiController
    {
        #region GetList
        [HttpGet]
        public IQueryable GetList() => CSecurityUser.GetList();

        [HttpGet]
        public TActiveDirectoryUserInformation GetActiveDirectoryUserInformation(string userName)
        {
            return CSecurityUser.GetActiveDirectoryUserInformation(userName);
        }

        [HttpGet]
        [Authorize(Roles = "1")]
        public Elrarel.Share.ServiceResult Delete([FromUri] int userId)
        {
            return CSecurityUser.Delete(userId);
        }
        #endregion

    }
}
