/*
 * Queues Fennodex voucher jobs in Hangfire and returns the job id; threadCount defaults to 10 when
 * the caller omits it.
 */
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
    public class FennodexVoucherController : ApiController
    {
        /// <summary>
        /// With no verb attribute and no verb-prefixed name, Web API maps this action to POST by
        /// default. isResendToday and threadCount are forwarded into the job unchanged.
        /// </summary>
        public async Task<ServiceResult> FennodexVouhersBansMehrAsync(bool isResendToday, int threadCount = 10)
        {
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexVoucherThreadManager.FennodexVouhersBansMehrAsync(null, isResendToday, threadCount));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }

        public async Task<ServiceResult> FennodexPayDailyTaxAsync(int threadCount = 10)
        {
            var jobId = Hangfire.BackgroundJob.Enqueue(() => FennodexVoucherThreadManager.FennodexPayDailyTaxAsync(null, threadCount));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }
    }
}
