/*
 * Starts Fennodex driver-licensing maintenance jobs in Hangfire. They reject guest requests and
 * requests without a user name, and send SMS for pending payments and for expiring or extended
 * licenses. Every endpoint enqueues one call and returns the job id without waiting for it.
 */
using Elrarel.Customize.Fennodex.BGServices.Services;
using Elrarel.Customize.Fennodex.BGServices.ServicesThreadManager;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.ServiceManager.CustomControllers
{
    [Authorize]
    [ShowInSwagger(true, "FennodexServices")]
    public class FennodexDriverLicesningController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> RejectGuestDriverLicensingRequest()
        {
            // Thread-manager calls take a trailing fixed 10, while the service calls below do not;
            // both kinds receive the leading null exactly as written.
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexDriverLicensingThreadManager.FennodexRejectGuestDriverLicensingAsync(null, 10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }

        [HttpGet]
        public async Task<ServiceResult> RejectDriverLicensingWithoutUserNameRequest()
        {
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexDriverLicensingService.FennodexRejectDriverLicensingWithoutUserNameRequestAsync(null));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }

        [HttpGet]
        public async Task<ServiceResult> DriverLicensingSmsPaymentPending([FromUri] bool isResendToday)
        {
            // isResendToday comes from the query string and is passed to the service unchanged.
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexDriverLicensingService.FennodexDriverLicensingSmsPaymentPendingAsync(null, isResendToday));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }

        [HttpGet]
        public async Task<ServiceResult> DriverLicensesExpirySms([FromUri] bool isResendToday)
        {
            // Follows the same pattern as the payment SMS endpoint, but goes through the thread
            // manager with the fixed 10.
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexDriverLicensingThreadManager.FennodexDriverLicensesExpirySmsAsync(null, isResendToday, 10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }

        [HttpGet]
        public async Task<ServiceResult> DriverLicensesExpiryExtendedSms([FromUri] bool isResendToday)
        {
            // Differs from the expiry SMS endpoint only in the thread-manager method it queues.
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexDriverLicensingThreadManager.FennodexDriverLicensesExpiryExtendedSmsAsync(null, isResendToday, 10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }
    }
}
