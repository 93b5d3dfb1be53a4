/*
 * Web API actions list, save, remove and fetch security groups through CSecurityGroups. Each of
 * the four actions requires the role named "1" on top of the class-level authentication. Save
 * receives the whole posted entity, and removal runs over GET with the id taken from the query
 * string.
 */
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using Elrarel.Share;
using PA.Framework;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class SecurityGroupsController : ApiController
    {
        [HttpGet]
        [Authorize(Roles = "1")]
        public object SecurityGroupsList()
        {
            return CSecurityGroups.SecurityGroupsList();
        }

        [HttpPost]
        [Authorize(Roles = "1")]
        public ServiceResult SecurityGroupsSave([FromBody]SecurityGroups item)
        {
            return CSecurityGroups.SecurityGroupsSave(item);
        }

        [HttpGet]
        [Authorize(Roles = "1")]
        public ServiceResult SecurityGroupsRemove([FromUri]int securityGroupId)
        {
            return CSecurityGroups.SecurityGroupsRemove(securityGroupId);
        }

        [HttpGet]
        [Authorize(Roles = "1")]
        public object SecurityGroupsGetById([FromUri]int securityGroupId)
        {
            return CSecurityGroups.SecurityGroupsGetById(securityGroupId);
        }
    }
}
