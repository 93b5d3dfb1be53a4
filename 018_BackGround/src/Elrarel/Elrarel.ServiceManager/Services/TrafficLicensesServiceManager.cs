/*
 * Gives Hangfire background jobs static entry points, each passing the running job's id as a long
 * to a traffic-licence service step: rejecting unpaid requests, paying unpaid requests, or issuing
 * registered requests.
 */
using Elrarel.TrafficLicenses.Services;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using System.Threading.Tasks;
using Hangfire.Server;

namespace Elrarel.ServiceManager.Services
{
    public class TrafficLicensesServiceManager
    {
        static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task RejectUnPaidRequestsAsync(PerformContext context)
        {
            // Hangfire fills PerformContext when it runs the job, and its job id is a string, so
            // ToLong converts it.
            await TrafficLicenseService.RejectUnPaidRequestsAsync(context.BackgroundJob.Id.ToLong());
        }

        public static async Task PayUnPaidRequestsAsync(PerformContext context)
        {
            await TrafficLicenseService.PayUnPaidRequestsAsync(context.BackgroundJob.Id.ToLong());
        }

        public static async Task IssueRegisteredRequestsAsync(PerformContext context)
        {
            await TrafficLicenseService.IssueRegisteredRequestsAsync(context.BackgroundJob.Id.ToLong());
        }
    }

}
