/*
 * Exposes authorized endpoints that hand
 * VoucherServiceThreadManager.UpdateUtcmsDriverVehiclesAsync to Hangfire, either as one queued run
 * or as a recurring job every few hours. The one-off run passes 1 and the recurring job passes 10.
 */
using Elrarel.ServiceManager.ServicesThreadManager;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using System.Threading.Tasks;
using System.Web.Http;

using Hangfire;


namespace Elrarel.ServiceManager.Controllers
{
    [ShowInSwagger(true, "Services")]
    [Authorize]
    public class VoucherServiceManagerController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> UpdateUtcmsDriverVehicles()
        {
            var jobId = BackgroundJob.Enqueue(() => VoucherServiceThreadManager.UpdateUtcmsDriverVehiclesAsync( 1));
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobId : " + jobId.ToString());
        }

        [HttpGet]
        public async Task<ServiceResult> UpdateUtcmsDriverVehiclesPeriodic(int everyHours)
        {
            // The interval must be 2 to 23 hours. Each bound has its own unsuccessful message and
            // leaves any existing schedule untouched.
            if (everyHours < 2)
            {
                return ServiceResult.GetUnSuccessful("حداقل فاصله بین اجرای هر سرویس دو ساعت می باشد");
            }

            if (everyHours > 23)
            {
                return ServiceResult.GetUnSuccessful("حداکثر فاصله بین اجرای هر سرویس 23 ساعت می باشد");
            }


            var cronInHours = "0 */" + everyHours.ToString() + " * * *";
            // The fixed job name makes repeated calls replace the earlier schedule.
            RecurringJob.AddOrUpdate("UpdateUtcmsDriverVehiclesPeriodic", () => VoucherServiceThreadManager.UpdateUtcmsDriverVehiclesAsync(10),
                cronInHours);
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "JobName : UpdateUtcmsDriverVehiclesPeriodic");
        }

    }
}
