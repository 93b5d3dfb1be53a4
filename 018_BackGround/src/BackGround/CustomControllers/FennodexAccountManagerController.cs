/*
 * Exposes Fennodex account maintenance endpoints that sync user details from licensing or
 * driver-licensing data, register office users and update mobile numbers. Most of them enqueue a
 * FennodexAccountManagerService call in Hangfire and return the job id. The single-user mobile
 * update instead runs inside the request.
 */
using Elrarel.Customize.Fennodex.BGServices.Services;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.ServiceManager.CustomControllers
{
    [Authorize]
    [ShowInSwagger(true, "FennodexServices")]
    public class FennodexAccountManagerController : ApiController
    {
        [HttpPost]
        public async Task<ServiceResult> FennodexSyncUserDetailsByLicensing()
        {
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexAccountManagerService.FennodexSyncUserDetailsByLicensingAsync());
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }

        [HttpPost]
        public async Task<ServiceResult> FennodexSyncUserDetailsByDriverLicensing()
        {
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexAccountManagerService.FennodexSyncUserDetailsByDriverLicensingAsync());
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }

        [HttpPost]
        public async Task<ServiceResult> FennodexRegisterOfficeUser()
        {
            // The user list is fixed in code with one entry, so each call to this endpoint queues
            // exactly one registration job.
            var userNames = new System.Collections.Generic.List<string>();
            userNames.Add("office.user1");

            var serviceJobIds = new System.Collections.Generic.List<string>();
            foreach (var userName in userNames)
            {
                serviceJobIds.Add(Hangfire.BackgroundJob.Enqueue(() => FennodexAccountManagerService.FennodexRegisterOfficeUserAsync(userName)));
            }

            // The job ids go back as the result data, one per queued user name, with "JobId: " as
            // the message instead of the shared success message.
            return ServiceResult.GetSuccessful("JobId: ", serviceJobIds);

        }

        [HttpGet]
        public async Task<ServiceResult> FennodexUpdateUserMobileNumberViaValsaVan([FromUri] string userName)
        {
            // This call is not queued: the request waits while this one user is updated and
            // returns the service's own result unchanged.
            return await FennodexAccountManagerService.FennodexUpdateUserMobileNumberViaValsaVanAsync(userName);
        }
        [HttpGet]
        public async Task<ServiceResult> FennodexUpdateAllUserMobileNumberViaValsaVan()
        {
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexAccountManagerService.FennodexUpdateAllUserMobileNumberViaValsaVanAsync());
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }
    }
}
