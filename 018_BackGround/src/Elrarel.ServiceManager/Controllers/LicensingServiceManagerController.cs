/*
 * Exposes authorized HTTP GET endpoints that hand licensing work to Hangfire instead of running it
 * during the request. The one-off endpoints enqueue a call on LicensingServiceThreadManager or
 * Services.LicensingServiceManager and return the Hangfire job id in the result text. The periodic
 * endpoints check an interval, turn it into a cron expression and register or replace a recurring
 * job under a fixed name. Request parameters become job arguments when the job is created, so the
 * job runs with the values from the request that created it.
 */
namespace Elrarel.ServiceManager.Controllers
{
    using Elrarel.ServiceManager.ServicesThreadManager;

    using Elrarel.Share;
    using Elrarel.Web.Share;
    using Elrarel.Web.Share.Attributes;

    using System;
    using System.Threading.Tasks;
    using System.Web.Http;

    using Hangfire;

    /// <summary>
    /// [Authorize] applies to every action in the class, so each enqueue or schedule change needs
    /// an authenticated caller.
    /// </summary>
    [ShowInSwagger(true, "Services")]
    [Authorize]
    public class LicensingServiceManagerController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> PayLicensing()
        {
            // Enqueue stores the method call and its arguments and returns at once. The job id in
            // the message identifies the queued job; it does not mean the work has run or
            // succeeded.
            var jobId = BackgroundJob.Enqueue(() => LicensingServiceThreadManager.PayLicensingAsync(null, 10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId.ToString());
        }

        [HttpGet]
        public async Task<ServiceResult> AccpetLicensing()
        {
            var jobId = BackgroundJob.Enqueue(() => LicensingServiceThreadManager.AcceptLicensingAsync(null, 10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId.ToString());
        }

        [HttpGet]
        public async Task<ServiceResult> AcceptLicensingPeriodic(int minutes)
        {
            // Values below 30 return an unsuccessful result before any recurring job is registered
            // or changed.
            if (minutes < 30)
            {
                return ServiceResult.GetUnSuccessful("حداقل فاصله بین اجرای هر سرویس 30 دقیقه می باشد");
            }

            var cronInMinutes = "*/" + minutes.ToString() + " * * * *";
            // AddOrUpdate is keyed on the fixed name, so calling this endpoint again replaces the
            // earlier interval instead of adding a second schedule.
            RecurringJob.AddOrUpdate("AcceptLicensingPeriodic", () => LicensingServiceThreadManager.AcceptLicensingAsync(null, 10),
                cronInMinutes);
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobName : AcceptLicensingPeriodic");
        }

        [HttpGet]
        public async Task<ServiceResult> ImportLicensingRequest([FromUri]DateTime fromDate, DateTime toDate)
        {
            // fromDate and toDate are stored with the job and passed unchanged when it runs.
            var jobId = BackgroundJob.Enqueue(() => Services.LicensingServiceManager.ImportLicensingRequest(fromDate, toDate));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId.ToString());
        }

        [HttpGet]
        public async Task<ServiceResult> ImportLicensingRequestPeriodic(int minutes)
        {
            // The accepted range is 30 to 240 minutes inclusive. Anything outside it is rejected
            // before the schedule is touched.
            if (minutes < 30 || minutes > 240)
            {
                return ServiceResult.GetUnSuccessful("فاصله بین اجرای هر سرویس باید بین 30 تا 240 دقیقه باشد");
            }

            string cronInMinutes;
            // Intervals up to 59 minutes fit in the minute field as a step.
            if (minutes <= 59)
            {
                cronInMinutes = "*/" + minutes.ToString() + " * * * *";
            }
            else
            {
                int hours = minutes / 60;
                int remainingMinutes = minutes % 60;
                if (remainingMinutes == 0)
                {
                    cronInMinutes = $"0 */{hours} * * *";
                }
                else
                {
                    return ServiceResult.GetUnSuccessful("عبارت کرون برای مقادیر دقیقه غیر صفر در بازه\u200Cهای بیش از 60 هنوز پشتیبانی نمی\u200Cشود");
                }
            }

            // The fixed job name means a new call replaces the earlier schedule for this import.
            RecurringJob.AddOrUpdate("ImportLicensingRequestPeriodic",
                () => Services.LicensingServiceManager.ImportLicensingRequest(DateTime.Now, DateTime.Now), cronInMinutes);
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobName : ImportLicensingRequestPeriodic");
        }

        [HttpGet]
        public async Task<ServiceResult> InquiryLicensesInDb([FromUri]int licenseStatusId, [FromUri]int threadCount, [FromUri] bool action)
        {
            // licenseStatusId, action and threadCount go straight to the thread manager with no
            // range check here.
            var jobId = BackgroundJob.Enqueue(() => LicensingServiceThreadManager.InquiryLicensesInDbAsync(licenseStatusId, null, action, threadCount));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId.ToString());
        }

        [HttpGet]
        public async Task<ServiceResult> RejectOldLicensingRequest([FromUri] DateTime fromDate, DateTime toDate)
        {
            var jobId = BackgroundJob.Enqueue(() => LicensingServiceThreadManager.RejectOldLicensingRequestAsync(fromDate, toDate, null, 10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId.ToString());
        }

        [HttpGet]
        public async Task<ServiceResult> UpdateVehicleLicensesViaLmsTrackingCode([FromUri]int licenseStatusId, [FromUri]int threadCount)
        {
            var jobId = BackgroundJob.Enqueue(() => LicensingServiceThreadManager.UpdateVehicleLicensesViaLmsTrackingCodeAsync(licenseStatusId, null, threadCount));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId.ToString());
        }

        [HttpGet]
        public async Task<ServiceResult> ImportVehicleLicenses([FromUri] DateTime fromDate, [FromUri]DateTime toDate, [FromUri]int threadCount = 10)
        {
            // threadCount defaults to 10 when the query string omits it.
            var jobId = BackgroundJob.Enqueue(() => LicensingServiceThreadManager.ImportVehicleLicensesAsync(fromDate, toDate, null, threadCount));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId.ToString());
        }
    }
}
