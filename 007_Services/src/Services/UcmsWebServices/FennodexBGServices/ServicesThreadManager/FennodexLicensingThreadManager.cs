/*
 * Hangfire job entry points that throttle per-item FennodexLicensingService calls over a list of
 * ids read at job start. Three methods take the LicensingId of every vehicle licensing row with
 * LicenseStatusId 2; the Sms2 method instead takes SentMessage ids for one SystemMessageId. A
 * SemaphoreSlim lets at most threadCount calls run together, each task frees its slot in finally,
 * and exceptions are logged per item without stopping the rest. Task.WhenAll holds the job open
 * until every item is done, and the Hangfire job id goes to each call as its job id.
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
    public class FennodexLicensingThreadManager
    {

        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task FennodexRejectGuestLicensingAsync(PerformContext context, int threadCount = 10)
        {
            var db = DbInstance;
            // ToList fixes the id set up front, and the query runs before any task starts.
            var lst = db.Licensing.AsNoTracking().Where(p=>p.LicenseStatusId == 2).Select(p => p.LicensingId).ToList();
            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                // Waiting here before Task.Run keeps no more than threadCount calls in flight. For
                // example, with the default 10 and 25 ids, ids 11 to 25 each start only after an
                // earlier call releases.
                await throttler.WaitAsync();
                allTasks.Add(Task.Run(async () => {
                    try
                    {
                        await FennodexLicensingService.FennodexRejectGuestLicensingAsync(item, context.BackgroundJob.Id.ToInt64());
                    }
                    catch (Exception e)
                    {
                        e.ElmahLog();
                    }
                    finally
                    {
                        // Releasing in finally keeps a throwing call from permanently taking a
                        // slot.
                        throttler.Release();
                    }
                }));
            }
            // Completes only after every started task has finished. Per-item exceptions never
            // reach here because each task catches its own.
            await Task.WhenAll(allTasks);
        }

        /// <summary>
        /// Same pattern as the method above, forwarding isResendToday to the expiry SMS service.
        /// </summary>
        public static async Task FennodexVehicleLicensesExpirySmsAsync(PerformContext context, bool isResendToday , int threadCount = 10)
        {
            var db = DbInstance;
            var lst = db.Licensing.AsNoTracking().Where(p => p.LicenseStatusId == 2).Select(p => p.LicensingId).ToList();
            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                await throttler.WaitAsync();
                allTasks.Add(Task.Run(async () => {
                    try
                    {
                        await FennodexLicensingService.FennodexVehicleLicensesExpirySmsAsync(item, context.BackgroundJob.Id.ToInt64() , isResendToday);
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

        public static async Task FennodexVehicleLicensesExpirySms2Async(PerformContext context, bool isResendToday, int threadCount = 10)
        {
            var db = DbInstance;
            // Unlike the other methods, this list holds SentMessageId values, so the service
            // receives message ids, not licensing ids.
            var lst = db.SentMessages.AsNoTracking().Where(p => p.SystemMessageId == 100000205).Select(p => p.SentMessageId).ToList();
            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                await throttler.WaitAsync();
                allTasks.Add(Task.Run(async () => {
                    try
                    {
                        await FennodexLicensingService.FennodexVehicleLicensesExpirySms2Async(item, context.BackgroundJob.Id.ToInt64(), isResendToday);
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

        /// <summary>
        /// Same status-2 licensing list and throttling as the expiry SMS method, calling the
        /// extended variant.
        /// </summary>
        public static async Task FennodexVehicleLicensesExpiryExtendedSmsAsync(PerformContext context, bool isResendToday, int threadCount = 10)
        {
            var db = DbInstance;
            var lst = db.Licensing.AsNoTracking().Where(p => p.LicenseStatusId == 2).Select(p => p.LicensingId).ToList();
            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                await throttler.WaitAsync();
                allTasks.Add(Task.Run(async () => {
                    try
                    {
                        await FennodexLicensingService.FennodexVehicleLicensesExpiryExtendedSmsAsync(item, context.BackgroundJob.Id.ToInt64(), isResendToday);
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
