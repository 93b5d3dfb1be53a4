/*
 * Exposes user permission reads and writes as Web API actions, each passing its bound argument
 * straight to the matching static method on CUserPermissions and returning that result unchanged.
 */
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using Elrarel.Share;
using System.Collections.Generic;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    /// <summary>
    /// This class-level Authorize makes every action require an authenticated caller, and the
    /// role-restricted actions below add their check on top of it.
    /// </summary>
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class UserPermissionsController : ApiController
    {
        [HttpGet]
        public object UserPermissionsList()
        {
            return CUserPermissions.UserPermissionsList();
        }

        [HttpGet]
        public object UserPermissionsListByUserId([FromUri]int userId)
        {
            return CUserPermissions.UserPermissionsListByUserId(userId);
        }

        /// <summary>
        /// Saving requires role "1" as well as authentication, and the item is bound from the
        /// request body.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "1")]
        public ServiceResult UserPermissionSave([FromBody]UserPermissionPages userPermissionItem)
        {
            return CUserPermissions.UserPermissionSave(userPermissionItem);
        }

        [HttpPost]
        [Authorize(Roles = "1")]
        public ServiceResult UserPermissionSaveList([FromBody]List<UserPermissionPages> userPermissionItems)
        {
            return CUserPermissions.UserPermissionSaveList(userPermissionItems);
        }

        /// <summary>
        /// Removal is a GET with the id taken from the query string, and it is limited to role "1"
        /// like the saves.
        /// </summary>
        [HttpGet]
        [Authorize(Roles = "1")]
        public ServiceResult UserPermissionRemove([FromUri]int userPermissionId)
        {
            return CUserPermissions.UserPermissionRemove(userPermissionId);
        }

        [HttpGet]
        public object UserPermissionGetById([FromUri]int userPermissionId)
        {
            return CUserPermissions.UserPermissionGetById(userPermissionId);
        }
    }
}
