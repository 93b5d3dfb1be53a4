/*
 * Runs the ServiceManager controller actions directly, through reflection, against a real Hangfire
 * setup: HangfireServerFixture puts in-memory storage into JobStorage.Current and starts a
 * BackgroundJobServer that lives for the whole class. Each test goes through Call, which builds
 * the controller, fills in the action's arguments and awaits its ServiceResult. The enqueue theory
 * then reads the job id from that result and polls the monitoring API until the server has
 * finished the job. The periodic theories either read the recurring job back from the same storage
 * or check the refusal message. JobStorage.Current and SystemSettings.DbSettingItems are
 * process-wide statics shared by all these tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Elrarel.ServiceManager.Controllers;
using Elrarel.ServiceManager.CustomControllers;
using Elrarel.Share;
using Elrarel.Tests.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Models;
using Hangfire;
using Hangfire.Storage;
using Newtonsoft.Json;
using Xunit;

namespace Elrarel.Tests.Background
{
    /// <summary>Hangfire as the program runs it: JobStorage.Current in memory and a BackgroundJobServer in this process.</summary>
    public sealed class HangfireServerFixture : IDisposable
    {
        /// <summary>
        /// Owned by the fixture and disposed with it, so its workers keep pulling jobs for every
        /// test of the class.
        /// </summary>
        private readonly BackgroundJobServer server;

        public HangfireServerFixture()
        {
            // Sets the global storage that the parameterless BackgroundJobServer on the next line
            // and the tests' GetMonitoringApi and GetConnection calls all read, so it has to run
            // first.
            GlobalConfiguration.Configuration.UseInMemoryStorage();
            // With four workers, jobs enqueued by different theory rows may run at the same time.
            server = new BackgroundJobServer(new BackgroundJobServerOptions { WorkerCount = 4 });
        }

        /// <summary>
        /// Only stops the server; JobStorage.Current keeps pointing at the in-memory storage after
        /// the class is done.
        /// </summary>
        public void Dispose() => server.Dispose();
    }

    /// <summary>The ServiceManager actions (018) and the jobs they hand to Hangfire (018, 007). No database runs here: a job
    /// that opens it stops there ("ElrarelEntities": its connection string); the ones that catch their errors succeed.</summary>
    [Collection(HttpContextCollection.Name)]
    public class ServiceManagerJobsTests : IClassFixture<HangfireServerFixture>
    {
        /// <summary>
        /// GetMethod by name needs exactly one public method of that name on the controller; an
        /// overloaded name makes it throw AmbiguousMatchException.
        /// </summary>
        private static async Task<ServiceResult> Call(Type controller, string action, params object[] args)
        {
            var method = controller.GetMethod(action);
            // Arguments fill parameters by position; any parameter past them gets a default chosen
            // by its type: DateTime gets today, int gets 2, bool gets false, and any other type
            // gets the string "u1". For example, Call(controller, "AcceptLicensingPeriodic", 30)
            // passes 30 first and defaults for the rest.
            var values = method.GetParameters().Select((p, i) => i < args.Length ? args[i]
                : p.ParameterType == typeof(DateTime) ? DateTime.Today : p.ParameterType == typeof(int) ? 2 : p.ParameterType == typeof(bool) ? (object)false : "u1").ToArray();
            // Each call gets a new controller from its parameterless constructor, and the cast
            // requires the action to return Task<ServiceResult>.
            return await (Task<ServiceResult>)method.Invoke(Activator.CreateInstance(controller), values);
        }

        /// <summary>
        /// Each row gives the controller, the action, the method name Hangfire should record for
        /// the enqueued job, and text expected in the failure details, or null when the job must
        /// succeed. The action and job method names stand as the code has them, e.g.
        /// "AccpetLicensing" enqueues AcceptLicensingAsync.
        /// </summary>
        [Theory]
        [InlineData(typeof(AccountServiceManagerController), "UpdateLocalUsersDefaultPasswords", "UpdateLocalUsersDefaultPasswords", "ElrarelEntities")]
        [InlineData(typeof(DriverLicensingServiceManagerController), "PayDriverLicensing", "PayDriverLicensingAsync", "ElrarelEntities")]
        [InlineData(typeof(DriverLicensingServiceManagerController), "AcceptDriverLicensing", "AcceptDriverLicensingAsync", "ElrarelEntities")]
        [InlineData(typeof(DriverLicensingServiceManagerController), "ImportDriverLicensingRequest", "ImportDriverLicensingRequestAsync", null)]
        [InlineData(typeof(DriverLicensingServiceManagerController), "InquiryDriverLicensesInDb", "InquiryDriverLicensesInDbAsync", "ElrarelEntities")]
        [InlineData(typeof(DriverLicensingServiceManagerController), "RejectOldDriverLicensingRequest", "RejectOldDriverLicensingRequestAsync", null)]
        [InlineData(typeof(LicensingServiceManagerController), "PayLicensing", "PayLicensingAsync", "ElrarelEntities")]
        [InlineData(typeof(LicensingServiceManagerController), "AccpetLicensing", "AcceptLicensingAsync", "ElrarelEntities")]
        [InlineData(typeof(LicensingServiceManagerController), "ImportLicensingRequest", "ImportLicensingRequest", null)]
        [InlineData(typeof(LicensingServiceManagerController), "InquiryLicensesInDb", "InquiryLicensesInDbAsync", "ElrarelEntities")]
        [InlineData(typeof(LicensingServiceManagerController), "RejectOldLicensingRequest", "RejectOldLicensingRequestAsync", null)]
        [InlineData(typeof(LicensingServiceManagerController), "UpdateVehicleLicensesViaLmsTrackingCode", "UpdateVehicleLicensesViaLmsTrackingCodeAsync", "ElrarelEntities")]
        [InlineData(typeof(LicensingServiceManagerController), "ImportVehicleLicenses", "ImportVehicleLicensesAsync", "LmsManager")]
        [InlineData(typeof(TrafficLicensesServiceManagerController), "PayUnPaidRequests", "PayUnPaidRequestsAsync", "ElrarelEntities")]
        [InlineData(typeof(TrafficLicensesServiceManagerController), "RejectUnPaidRequests", "RejectUnPaidRequestsAsync", "ElrarelEntities")]
        [InlineData(typeof(TrafficLicensesServiceManagerController), "IssueRegisteredRequests", "IssueRegisteredRequestsAsync", "ElrarelEntities")]
        [InlineData(typeof(VoucherServiceManagerController), "UpdateUtcmsDriverVehicles", "UpdateUtcmsDriverVehiclesAsync", "ElrarelEntities")]
        [InlineData(typeof(FennodexAccountManagerController), "FennodexSyncUserDetailsByLicensing", "FennodexSyncUserDetailsByLicensingAsync", "ElrarelEntities")]
        [InlineData(typeof(FennodexAccountManagerController), "FennodexSyncUserDetailsByDriverLicensing", "FennodexSyncUserDetailsByDriverLicensingAsync", "ElrarelEntities")]
        [InlineData(typeof(FennodexAccountManagerController), "FennodexRegisterOfficeUser", "FennodexRegisterOfficeUserAsync", null)]
        [InlineData(typeof(FennodexAccountManagerController), "FennodexUpdateAllUserMobileNumberViaValsaVan", "FennodexUpdateAllUserMobileNumberViaValsaVanAsync", null)]
        [InlineData(typeof(FennodexDriverLicesningController), "RejectGuestDriverLicensingRequest", "FennodexRejectGuestDriverLicensingAsync", "ElrarelEntities")]
        [InlineData(typeof(FennodexDriverLicesningController), "RejectDriverLicensingWithoutUserNameRequest", "FennodexRejectDriverLicensingWithoutUserNameRequestAsync", "ElrarelEntities")]
        [InlineData(typeof(FennodexDriverLicesningController), "DriverLicensingSmsPaymentPending", "FennodexDriverLicensingSmsPaymentPendingAsync", null)]
        [InlineData(typeof(FennodexDriverLicesningController), "DriverLicensesExpirySms", "FennodexDriverLicensesExpirySmsAsync", "ElrarelEntities")]
        [InlineData(typeof(FennodexDriverLicesningController), "DriverLicensesExpiryExtendedSms", "FennodexDriverLicensesExpiryExtendedSmsAsync", "ElrarelEntities")]
        [InlineData(typeof(FennodexLicesningController), "RejectGuestLicensingRequest", "FennodexRejectGuestLicensingAsync", "ElrarelEntities")]
        [InlineData(typeof(FennodexLicesningController), "RejectLicensingWithoutUserNameRequest", "FennodexRejectLicensingWithoutUserNameRequestAsync", "ElrarelEntities")]
        [InlineData(typeof(FennodexLicesningController), "VehicleLicensingSmsPaymentPending", "FennodexVehicleLicensingSmsPaymentPendingAsync", null)]
        [InlineData(typeof(FennodexLicesningController), "VehicleLicensesExpirySms", "FennodexVehicleLicensesExpirySmsAsync", "ElrarelEntities")]
        [InlineData(typeof(FennodexLicesningController), "VehicleLicensesExpiry2Sms", "FennodexVehicleLicensesExpirySms2Async", "ElrarelEntities")]
        [InlineData(typeof(FennodexLicesningController), "VehicleLicensesExpiryExtendedSms", "FennodexVehicleLicensesExpiryExtendedSmsAsync", "ElrarelEntities")]
        [InlineData(typeof(FennodexVoucherController), "FennodexVouhersBansMehrAsync", "FennodexVouhersBansMehrAsync", "ElrarelEntities")]
        [InlineData(typeof(FennodexVoucherController), "FennodexPayDailyTaxAsync", "FennodexPayDailyTaxAsync", "ElrarelEntities")]
        public async Task An_action_enqueues_its_job_and_the_server_runs_it(Type controller, string action, string jobMethod, string stoppedAt)
        {
            // No arguments are passed, so every parameter gets Call's defaults.
            var result = await Call(controller, action);
            // The id is the first run of digits in the JSON of ReturnValue; for example, a
            // serialized "JobId : 42" gives "42". So the return value must carry the job id as its
            // first number.
            var id = Regex.Match(JsonConvert.SerializeObject(result.ReturnValue), @"\d+").Value;
            // Reads the same in-memory storage the fixture's server is working on.
            var monitor = JobStorage.Current.GetMonitoringApi();
            var history = monitor.JobDetails(id).History;
            // Polls every 200 ms, blocking the thread, until the history holds a final Succeeded
            // or Failed state, or until one minute has passed. On timeout the loop just ends and
            // the assertions below report the state the job was left in.
            for (var end = DateTime.Now.AddMinutes(1); !history.Any(h => h.StateName == "Succeeded" || h.StateName == "Failed") && DateTime.Now < end; Thread.Sleep(200))
                history = monitor.JobDetails(id).History;

            // Reads the job afresh, so this checks which method the action handed to Hangfire,
            // whatever became of the run.
            Assert.Equal(jobMethod, monitor.JobDetails(id).Job.Method.Name);
            // Stays null when the job never failed; failed?.Data then yields null.
            var failed = history.FirstOrDefault(h => h.StateName == "Failed");
            // For a null stoppedAt the job must have succeeded, and any failure's exception
            // details become the assertion message. Otherwise the details must contain stoppedAt,
            // which is a null string and fails the assertion if the job did not fail.
            if (stoppedAt == null)
                Assert.True(history.Any(h => h.StateName == "Succeeded"), failed?.Data["ExceptionDetails"]);
            else
                Assert.Contains(stoppedAt, failed?.Data["ExceptionDetails"]);
        }

        [Theory]
        [InlineData(typeof(DriverLicensingServiceManagerController), "AcceptDriverLicensingPeriodic", 30, "AcceptDriverLicensingPeriodic", "*/30 * * * *", "AcceptDriverLicensingAsync")]
        [InlineData(typeof(DriverLicensingServiceManagerController), "ImportDriverLicensingRequestPeriodic", 45, "ImportDriverLicensingRequestPeriodic", "*/45 * * * *", "ImportDriverLicensingRequestAsync")]
        [InlineData(typeof(LicensingServiceManagerController), "AcceptLicensingPeriodic", 30, "AcceptLicensingPeriodic", "*/30 * * * *", "AcceptLicensingAsync")]
        [InlineData(typeof(LicensingServiceManagerController), "ImportLicensingRequestPeriodic", 120, "ImportLicensingRequestPeriodic", "0 */2 * * *", "ImportLicensingRequest")]
        [InlineData(typeof(TrafficLicensesServiceManagerController), "PayUnPaidRequestsPeriodic", 3, "PayUnPaidRequestPeriodic", "0 */3 * * *", "PayUnPaidRequestsAsync")]
        [InlineData(typeof(TrafficLicensesServiceManagerController), "RejectUnPaidRequestsPeriodic", 24, "RejectUnPaidRequestPeriodic", "0 0 * * *", "RejectUnPaidRequestsAsync")]
        [InlineData(typeof(TrafficLicensesServiceManagerController), "IssueRegisteredRequestsPeriodic", 90, "IssueRegisteredRequestsPeriodic", "30 */1 * * *", "IssueRegisteredRequestsAsync")]
        [InlineData(typeof(VoucherServiceManagerController), "UpdateUtcmsDriverVehiclesPeriodic", 6, "UpdateUtcmsDriverVehiclesPeriodic", "0 */6 * * *", "UpdateUtcmsDriverVehiclesAsync")]
        public async Task A_periodic_action_registers_its_recurring_job_with_its_cron(Type controller, string action, int every, string recurringId, string cron, string jobMethod)
        {
            // Keeps the process-wide settings so the finally block can put them back; while the
            // override is in place, other code in the process sees it too.
            var settings = SystemSettings.DbSettingItems;
            // setting 111 (TrafficLicense_AutoIssue) lets the traffic licences be issued by the service
            SystemSettings.DbSettingItems = new DbSettings { DbItems = new List<SystemSettingModel> { new SystemSettingModel { SettingId = 111, Value = "1" } } };
            try
            {
                // The interval is the action's first parameter; any further parameters get Call's
                // defaults.
                Assert.True((await Call(controller, action, every)).IsSuccessful);
            }
            finally
            {
                // Runs even when the call or the assertion throws, so later tests see the original
                // settings again.
                SystemSettings.DbSettingItems = settings;
            }
            // Reads the registration straight from storage rather than through the server.
            using (var connection = JobStorage.Current.GetConnection())
            {
                // Only one id is asked for, so Single expects exactly one entry back.
                var job = connection.GetRecurringJobs(new[] { recurringId }).Single();
                // Compared as an exact string, so an equivalent but differently written cron
                // fails.
                Assert.Equal(cron, job.Cron);
                Assert.Equal(jobMethod, job.Job.Method.Name);
            }
        }

        /// <summary>
        /// Each row is a value or case next to one the previous theory accepts: 29 against the
        /// accepted 30, 90 against 120, and 25 against 24. The last row passes 60 where 90 was
        /// accepted, and it also runs without the setting 111 override. The expected messages are
        /// compared as they stand.
        /// </summary>
        [Theory]
        [InlineData(typeof(LicensingServiceManagerController), "AcceptLicensingPeriodic", 29, "حداقل فاصله بین اجرای هر سرویس 30 دقیقه می باشد")]
        [InlineData(typeof(LicensingServiceManagerController), "ImportLicensingRequestPeriodic", 90, "عبارت کرون برای مقادیر دقیقه غیر صفر")]
        [InlineData(typeof(TrafficLicensesServiceManagerController), "RejectUnPaidRequestsPeriodic", 25, "فرمت ساعت ، 24 ساعته می باشد")]
        [InlineData(typeof(TrafficLicensesServiceManagerController), "IssueRegisteredRequestsPeriodic", 60, "سرویس دائم ، اجازه صدور درخواست های ثبت شده را ندارد")]
        public async Task A_periodic_action_refuses_an_interval_or_a_setting_outside_its_rules(Type controller, string action, int every, string message)
        {
            // No settings override here, so the action sees whatever SystemSettings.DbSettingItems
            // holds at this point.
            var result = await Call(controller, action, every);

            // A refusal comes back as an unsuccessful ServiceResult, not an exception, and its
            // Message has to contain the row's text.
            Assert.False(result.IsSuccessful);
            Assert.Contains(message, result.Message);
        }
    }
}
