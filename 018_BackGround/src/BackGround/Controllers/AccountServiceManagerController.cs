/*
 * Queues a Hangfire background job that updates local users' default passwords, passing the
 * caller's withOffice flag and a fixed 10, and returns the job id at once instead of waiting for
 * the update.
 */
using Elrarel.ServiceManager.ServicesThreadManager;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.ServiceManager.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Services")]
    public class AccountServiceManagerController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> UpdateLocalUsersDefaultPasswords(bool withOffice)
        {
            var jobId = Hangfire.BackgroundJob.Enqueue(() => AccountServiceThreadManager.UpdateLocalUsersDefaultPasswords(withOffice, 10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }
    }
}
