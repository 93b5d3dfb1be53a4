/*
 * Exposes Web API endpoints for security-group user permissions, each action passing its argument
 * to a static method of CSecurityGroupUsersPermission and returning that result unchanged. The
 * class-level Authorize attribute requires an authenticated caller for every action.
 */
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using Elrarel.Share;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class SecurityGroupUsersPermissionController : ApiController
    {
        [HttpGet]
        public object SecurityGroupUsersPermissionList()
        {
            return CSecurityGroupUsersPermission.SecurityGroupUsersPermissionList();
        }

        /// <summary>
        /// Only the save action adds a role check, limiting it to role "1"; the item is bound from
        /// the JSON request body.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "1")]
        public ServiceResult SecurityGroupUsersPermissionSave([FromBody]UsersSecurityGroup item)
        {
            return CSecurityGroupUsersPermission.SecurityGroupUsersPermissionSave(item);
        }

        /// <summary>
        /// The id comes from the query string through FromUri, so removal is reached with a plain
        /// GET request.
        /// </summary>
        [HttpGet]
        public ServiceResult SecurityGroupUsersRemove([FromUri]int securityGroupUsersPermissionId)
        {
            return CSecurityGroupUsersPermission.SecurityGroupUsersRemove(securityGroupUsersPermissionId);
        }

        [HttpGet]
        public object SecurityGroupUsersGetById([FromUri]int securityGroupUsersPermissionId)
        {
            return CSecurityGroupUsersPermission.SecurityGroupUsersGetById(securityGroupUsersPermissionId);
        }
    }
}
