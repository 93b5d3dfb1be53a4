/*
 * Reads and changes which Swagger groups and IP addresses are allowed for a user, by user id or
 * user GUID. Each action awaits one SwaggerManagerService method and returns its result unchanged.
 * Reads need only an authenticated caller, and changes need role "1".
 */
using Elrarel.Models.Swagger;
using Elrarel.Share;
using Elrarel.Web.Controllers.Services;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class SwaggerManagerController : ApiController
    {
        [HttpGet]
        public async Task<object> SwaggerGroupsList()
        {
            var res =await CControllers.SwaggerManagerService.SwaggerGroupsListAsync();
            return res;
        }

        [HttpGet]
        public async Task<object> SwaggerAccessGroupsListByUserId([FromUri]int userId)
        {
            return await CControllers.SwaggerManagerService.SwaggerAccessGroupsListByUserIdAsync(userId);
        }

        /// <summary>
        /// Only this lookup takes a GUID string instead of a numeric user id, and it returns a
        /// ServiceResult rather than a plain object.
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> SwaggerAccessGroupsListByUserGUID([FromUri] string userGUID)
        {
            return await CControllers.SwaggerManagerService.SwaggerAccessGroupsListByUserGUIDAsync(userGUID);
        }

        [HttpGet]
        public async Task<object> SwaggerAccessIpListByUserId([FromUri]int userId)
        {
            return await CControllers.SwaggerManagerService.SwaggerAccessIpListByUserIdAsync(userId);
        }

        /// <summary>
        /// The three POST actions share SwaggerAccessModel but read different members: UserId with
        /// SwaggerUserGroupIds, UserId with IpAddress, or SwaggerUserIPsAccessId alone.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "1")]
        public async Task<ServiceResult> UpdateSwaggerAccessGroupsListByUserId([FromBody]SwaggerAccessModel param)
        {
            return await CControllers.SwaggerManagerService.UpdateSwaggerAccessGroupsListByUserIdAsync(param.UserId, param.SwaggerUserGroupIds);
        }

        [HttpPost]
        [Authorize(Roles = "1")]
        public async Task<ServiceResult> AddSwaggerAccessIpListByUserId([FromBody]SwaggerAccessModel param)
        {
            return await CControllers.SwaggerManagerService.AddSwaggerAccessIpListByUserIdAsync(param.UserId, param.IpAddress);
        }

        [HttpPost]
        [Authorize(Roles = "1")]
        public async Task<ServiceResult> RemoveSwaggerAccessIpListByUserId([FromBody] SwaggerAccessModel param)
        {
            return await CControllers.SwaggerManagerService.RemoveSwaggerAccessIpListByUserIdAsync(param.SwaggerUserIPsAccessId);
        }
    }
}
