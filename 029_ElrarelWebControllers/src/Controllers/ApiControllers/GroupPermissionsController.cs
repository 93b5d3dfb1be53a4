/*
 * Web API actions list, save, remove and fetch security-group page permissions by passing each
 * call to CGroupPermissions. Listing is open to any authenticated user. Save, remove and
 * fetch-by-id require the role named "1". Removal runs over GET, taking the id from the query
 * string.
 */
using System.Web.Http;
using Elrarel.Web.DAL;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.Share.Attributes;
using Elrarel.Share;
using PA.Framework;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class GroupPermissionsController : ApiController
    {
        /// <summary>
        /// This action has no role restriction, so any authenticated caller can read the
        /// permissions list.
        /// </summary>
        [HttpGet]
        [PaQueryable]
        public object GroupPermissionsList()
        {
            return CGroupPermissions.GroupPermissionsList();
        }

        [Authorize(Roles = "1")]
        [HttpPost]
        public ServiceResult GroupPermissionSave([FromBody]SecurityGroupsPages groupPermissionItem)
        {
            return CGroupPermissions.GroupPermissionSave(groupPermissionItem);
        }

        [Authorize(Roles = "1")]
        [HttpGet]
        public ServiceResult GroupPermissionRemove([FromUri]int groupPermissionId)
        {
            return CGroupPermissions.GroupPermissionRemove(groupPermissionId);
        }

        [HttpGet]
        [Authorize(Roles = "1")]
        public object GroupPermissionGetById([FromUri]int groupPermissionId)
        {
            return CGroupPermissions.GroupPermissionGetById(groupPermissionId);
        }
    }
}
