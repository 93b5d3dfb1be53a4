/*
 * Lets authorized callers start driver-licensing batch work as Hangfire jobs instead of running it
 * inside the request. One-off endpoints enqueue a call on a thread manager or service class and
 * reply with the job id. Hangfire stores the queued call and its arguments and runs it later on a
 * worker, so the reply says nothing about whether the work succeeded. The periodic endpoints check
 * a minimum interval, build a cron expression and register a recurring job under a fixed id.
 */
using Elrarel.Customize.Fennodex.BGServices.Services;
using Elrarel.ServiceManager.Services;
using Elrarel.ServiceManager.ServicesThreadManager;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using System;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.ServiceManager.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Services")]
    public class DriverLicensingServiceManagerController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> PayDriverLicensing()
        {
            var jobId = Hangfire.BackgroundJob.Enqueue(() => DriverLicensingServiceThreadManager.PayDriverLicensingAsync(null, 10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }
        [HttpGet]
        public async Task<ServiceResult> AcceptDriverLicensing()
        {
            var jobId = Hangfire.BackgroundJob.Enqueue(() => DriverLicensingServiceThreadManager.AcceptDriverLicensingAsync(null, 10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }
        [HttpGet]
        public async Task<ServiceResult> AcceptDriverLicensingPeriodic(int minutes)
        {
            // Any value under 30, including zero and negatives, is refused before a schedule is
            // built, so no recurring job is added or changed.
            if (minutes < 30)
            {
                return ServiceResult.GetUnSuccessful("حداقل فاصله بین اجرای هر سرویس 30 دقیقه می باشد");
            }
            string cronInMinutes = "*/" + minutes.ToString() + " * * * *";
            // Job name should be unique
            Hangfire.RecurringJob.AddOrUpdate("AcceptDriverLicensingPeriodic", () => DriverLicensingServiceThreadManager.AcceptDriverLicensingAsync(null, 10), cronInMinutes);
            // Calling this endpoint again with another interval replaces the schedule of the job
            // with this id rather than adding a second one.
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobName : AcceptDriverLicensingPeriodic");
        }
        [HttpGet]
        public async Task<ServiceResult> ImportDriverLicensingRequest([FromUri] DateTime fromDate, DateTime toDate)
        {
            var jobId = Hangfire.BackgroundJob.Enqueue(() => DriverLicensingServiceManager.ImportDriverLicensingRequestAsync(fromDate, toDate));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }
        [HttpGet]
        public async Task<ServiceResult> ImportDriverLicensingRequestPeriodic(int minutes)
        {
            if (minutes < 30)
            {
                return ServiceResult.GetUnSuccessful("حداقل فاصله بین اجرای هر سرویس 30 دقیقه می باشد");
            }
            string cronInMinutes = "*/" + minutes.ToString() + " * * * *";
            // Job name should be unique
            Hangfire.RecurringJob.AddOrUpdate("ImportDriverLicensingRequestPeriodic", () => DriverLicensingServiceManager.ImportDriverLicensingRequestAsync(DateTime.Now, DateTime.Now), cronInMinutes);
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobName : ImportDriverLicensingRequestPeriodic");
        }
        [HttpGet]
        public async Task<ServiceResult> InquiryDriverLicensesInDb([FromUri] int licenseStatusId, [FromUri] int threadCount)
        {
            // licenseStatusId and threadCount are passed through unchecked, and here the thread
            // count comes from the caller instead of the fixed 10 used by the other endpoints.
            var jobId = Hangfire.BackgroundJob.Enqueue(() => DriverLicensingServiceThreadManager.InquiryDriverLicensesInDbAsync(licenseStatusId, null, threadCount));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }
        [HttpGet]
        public async Task<ServiceResult> RejectOldDriverLicensingRequest([FromUri] DateTime fromDate, DateTime toDate)
        {
            var jobId = Hangfire.BackgroundJob.Enqueue(() => DriverLicensingServiceThreadManager.RejectOldDriverLicensingRequestAsync(fromDate, toDate, null, 10));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId);
        }

    }
}
