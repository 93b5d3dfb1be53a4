/*
 * Schedules traffic-license request processing (paying, rejecting and issuing) through Hangfire,
 * either once now or on a recurring cron schedule. Each one-off endpoint enqueues the matching
 * TrafficLicensesServiceManager call with a null argument and returns the job id. Each periodic
 * endpoint validates its interval, turns it into a cron expression and registers or replaces a
 * recurring job under a fixed id. Issuing on a schedule is also gated by a database setting.
 */
using Elrarel.Models;
using Elrarel.ServiceManager.Services;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using Hangfire;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.ServiceManager.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Services")]
    public class TrafficLicensesServiceManagerController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> PayUnPaidRequests()
        {
            var jobId = BackgroundJob.Enqueue(() => TrafficLicensesServiceManager.PayUnPaidRequestsAsync(null));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }

        [HttpGet]
        public async Task<ServiceResult> RejectUnPaidRequests()
        {
            var jobId = BackgroundJob.Enqueue(() => TrafficLicensesServiceManager.RejectUnPaidRequestsAsync(null));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }

        [HttpGet]
        public async Task<ServiceResult> IssueRegisteredRequests()
        {
            var jobId = BackgroundJob.Enqueue(() => TrafficLicensesServiceManager.IssueRegisteredRequestsAsync(null));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }

        [HttpGet]
        public async Task<ServiceResult> PayUnPaidRequestsPeriodic(int everyHours)
        {
            if (everyHours < 1)
            {
                return ServiceResult.GetUnSuccessful("حداقل فاصله بین اجرای هر سرویس یک ساعت می باشد");
            }
            // Together with the check above, this keeps everyHours in 1..23 before it is used as
            // the cron hour step.
            if (everyHours > 23)
            {
                return ServiceResult.GetUnSuccessful("حداکثر فاصله بین اجرای هر سرویس 23 ساعت می باشد");
            }
            string cronInHours = "0 */" + everyHours.ToString() + " * * *"; 
            // Job name should be unique
            Hangfire.RecurringJob.AddOrUpdate("PayUnPaidRequestPeriodic", () => TrafficLicensesServiceManager.PayUnPaidRequestsAsync(null), cronInHours);
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobName : PayUnPaidRequestPeriodic");
        }
        [HttpGet]
        public async Task<ServiceResult> RejectUnPaidRequestsPeriodic(int hour)
        {
            if (hour < 1 || hour > 24)
            {
                return ServiceResult.GetUnSuccessful("فرمت ساعت ، 24 ساعته می باشد");
            }
            // Schedules one run a day at the given hour; the modulo folds 24 to 0, so 24 means
            // midnight, and 7 gives "0 7 * * *".
            string cronStartHours = "0 " + (hour % 24).ToString() + " * * *";
            // Job name should be unique
            Hangfire.RecurringJob.AddOrUpdate("RejectUnPaidRequestPeriodic", () => TrafficLicensesServiceManager.RejectUnPaidRequestsAsync(null), cronStartHours);
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobName : RejectUnPaidRequestPeriodic");
        }
        [HttpGet]
        public async Task<ServiceResult> IssueRegisteredRequestsPeriodic(int minutes)
        {
            // When the TrafficLicense_AutoIssue setting is off, the request is refused before any
            // interval check, and no recurring job is registered or updated.
            if (!SystemSettings.DbSettingItems.TrafficLicense_AutoIssue) return ServiceResult.GetUnSuccessful("سرویس دائم ، اجازه صدور درخواست های ثبت شده را ندارد");

            if (minutes < 5)
            {
                return ServiceResult.GetUnSuccessful("حداقل فاصله بین اجرای هر سرویس 5 دقیقه می باشد");
            }

            // 1380 is 23 hours in minutes, the same cap the hourly payment endpoint uses.
            if (minutes > 1380)
            {
                return ServiceResult.GetUnSuccessful("حداکثر فاصله بین اجرای هر سرویس 23 ساعت می باشد");
            }

            string cronExpression;
            if (minutes < 60)
            {
                cronExpression = $"*/{minutes} * * * *";
            }
            else
            {
                int hours = minutes / 60;
                int remainingMinutes = minutes % 60;
                cronExpression = $"{remainingMinutes} */{hours} * * *";
            }

            // Job name should be unique
            Hangfire.RecurringJob.AddOrUpdate("IssueRegisteredRequestsPeriodic", () => TrafficLicensesServiceManager.IssueRegisteredRequestsAsync(null), cronExpression);
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobName : IssueRegisteredRequestsPeriodic");
        }
    }
}
