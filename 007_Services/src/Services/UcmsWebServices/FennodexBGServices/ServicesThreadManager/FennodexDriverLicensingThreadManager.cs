/*
 * Hangfire job entry points that fetch the ids of driver licences whose LicenseStatusId is 2 and
 * pass each id to a FennodexDriverLicensingService method, along with the Hangfire job id for
 * logging. A SemaphoreSlim caps how many per-licence calls run at once: the loop waits for a slot
 * before starting each task, and the task frees the slot in finally. Each item's exceptions are
 * logged and swallowed, so one failing licence does not stop the rest. The job finishes only when
 * every task has ended.
 */
using Elrarel.Customize.Fennodex.BGServices.Services;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;
using Hangfire.Server;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Elrarel.Customize.Fennodex.BGServices.ServicesThreadManager
{
    public class FennodexDriverLicensingThreadManager
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task FennodexRejectGuestDriverLicensingAsync(PerformContext context, int threadCount = 10)
        {
            var db = DbInstance;
            // The ids are read once with ToList, so licences that change status while the job runs
            // are neither added nor dropped.
            var lst = db.DriverLicensing.AsNoTracking().Where(p => p.LicenseStatusId == 2).Select(p => p.DriverLicenseId).ToList();
            var allTasks = new List<Task>();
            // With threadCount 10, the eleventh WaitAsync blocks until one of the first ten tasks
            // releases. A threadCount of 0 would never grant a slot, and a negative one makes the
            // constructor throw.
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                await throttler.WaitAsync();
                allTasks.Add(Task.Run(async () => {
                    try
                    {
                        // The Hangfire job id, a string, is converted with ToInt64 for the
                        // service's jobId parameter.
                        await FennodexDriverLicensingService.FennodexRejectGuestDriverLicensingAsync(item, context.BackgroundJob.Id.ToInt64());
                    }
                    catch (Exception e)
                    {
                        e.ElmahLog();
                    }
                    finally
                    {
                        // Releasing in finally returns the slot even when the call throws, so the
                        // loop cannot stall on leaked slots.
                        throttler.Release();
                    }
                }));
            }
            await Task.WhenAll(allTasks);
        }
        public static async Task FennodexDriverLicensesExpirySmsAsync(PerformContext context, bool isResendToday, int threadCount = 10)
        {
            var db = DbInstance;
            var lst = db.DriverLicensing.AsNoTracking().Where(p => p.LicenseStatusId == 2).Select(p => p.DriverLicenseId).ToList();
            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                await throttler.WaitAsync();
                allTasks.Add(Task.Run(async () => {
                    try
                    {
                        // Same throttled pattern as above, also passing isResendToday through to
                        // the service.
                        await FennodexDriverLicensingService.FennodexDriverLicensesExpirySmsAsync(item, context.BackgroundJob.Id.ToInt64(), isResendToday);
                    }
                    catch (Exception e)
                    {
                        e.ElmahLog();
                    }
                    finally
                    {
                        throttler.Release();
                    }
                }));
            }
            await Task.WhenAll(allTasks);
        }


        public static async Task FennodexDriverLicensesExpiryExtendedSmsAsync(PerformContext context, bool isResendToday, int threadCount = 10)
        {
            var db = DbInstance;
            var lst = db.DriverLicensing.AsNoTracking().Where(p => p.LicenseStatusId == 2).Select(p => p.DriverLicenseId).ToList();
            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                await throttler.WaitAsync();
                allTasks.Add(Task.Run(async () => {
                    try
                    {
                        await FennodexDriverLicensingService.FennodexDriverLicensesExpiryExtendedSmsAsync(item, context.BackgroundJob.Id.ToInt64(), isResendToday);
                    }
                    catch (Exception e)
                    {
                        e.ElmahLog();
                    }
                    finally
                    {
                        throttler.Release();
                    }
                }));
            }
            await Task.WhenAll(allTasks);
        }
    }
}
