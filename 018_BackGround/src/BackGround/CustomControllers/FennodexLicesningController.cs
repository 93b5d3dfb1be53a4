/*
 * Mirrors the driver-licensing controller for vehicle licensing under Fennodex. It queues Hangfire
 * jobs that reject guest requests and requests without a user name, send SMS for pending
 * vehicle-licensing payments, and send three kinds of license-expiry SMS. Each endpoint returns
 * the queued job id at once, so the response reports that the job was queued, not how it turned
 * out.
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
    public class FennodexLicesningController : ApiController
    {
        [HttpGet]

        public async Task<ServiceResult> RejectGuestLicensingRequest()
        {
            // Goes through FennodexLicensingThreadManager with a fixed 10, whereas the rejection
            // endpoint below calls FennodexLicensingService directly with only the null argument.
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexLicensingThreadManager.FennodexRejectGuestLicensingAsync(null,10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }

        [HttpGet]
        public async Task<ServiceResult> RejectLicensingWithoutUserNameRequest()
        {
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexLicensingService.FennodexRejectLicensingWithoutUserNameRequestAsync(null));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }

        [HttpGet]
        public async Task<ServiceResult> VehicleLicensingSmsPaymentPending([FromUri] bool isResendToday)
        {
            // isResendToday is read from the query string and forwarded unchanged.
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexLicensingService.FennodexVehicleLicensingSmsPaymentPendingAsync(null, isResendToday));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);

        }

        [HttpGet]
        public async Task<ServiceResult> VehicleLicensesExpirySms([FromUri] bool isResendToday)
        {
            // Each of the three expiry endpoints queues a different thread-manager method with the
            // same arguments: null, isResendToday and 10.
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexLicensingThreadManager.FennodexVehicleLicensesExpirySmsAsync(null, isResendToday, 10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);

        }
        [HttpGet]
        public async Task<ServiceResult> VehicleLicensesExpiry2Sms([FromUri] bool isResendToday)
        {
            // The action name ends in Expiry2Sms, while the queued method is named
            // FennodexVehicleLicensesExpirySms2Async.
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexLicensingThreadManager.FennodexVehicleLicensesExpirySms2Async(null, isResendToday, 10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);

        }
        [HttpGet]
        public async Task<ServiceResult> VehicleLicensesExpiryExtendedSms([FromUri] bool isResendToday)
        {
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexLicensingThreadManager.FennodexVehicleLicensesExpiryExtendedSmsAsync(null, isResendToday, 10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);

        }
    }
}
