/*
 * Lists licensing statuses and the per-user access granted to them, and adds or removes those
 * grants. Each action awaits one method of CLicensingStatucesUserAccess and returns its result as
 * is. Changes are gated by role, reads less so.
 */
using Elrarel.Share;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.Controllers.Services;
using PA.Framework;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class LicensingStatucesUserAccessController: ApiController
    {
        [HttpGet]
        [PaQueryable]
        [Authorize(Roles ="1,2")]
        public async Task<object> StatusesAccessList([FromUri] int subSystemId)
        {
            return await CLicensingStatucesUserAccess.StatusesAccessListAsync(subSystemId);

        }


        // POST api/LicensingStatucesUserAccess
        [HttpPost]
        [Authorize(Roles = "1")]
        public async Task<object> AddStatusesUserAccess ([FromBody] LicensingStatusesUserAccessModel param)
        {
            return  await CLicensingStatucesUserAccess.AddLicensingStatusesUserAccessAsync(param);
        }

        [HttpGet]
        public async Task<object> StatusesList([FromUri] int subSysetmId, bool withAll)
        {
            return await CLicensingStatucesUserAccess.StatusesListAsync(subSysetmId, withAll);
        }

        [HttpPost]
        [Authorize(Roles = "1")]
        public async Task<ServiceResult> RemoveStatusesUserAccess([FromBody] int licensingStatusesUserAccessId)
        {
            return await CLicensingStatucesUserAccess.RemoveLicensingStatusesUserAccessAsync(licensingStatusesUserAccessId);
        }

    }
}
