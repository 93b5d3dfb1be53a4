/*
 * Runs background-job batches over driver licensing records, processing them in parallel with a
 * limit on how many run at once. Each method first builds its work list, either record ids read
 * once with AsNoTracking or one entry per day in a range. It then starts one Task.Run per entry,
 * gated by a SemaphoreSlim of threadCount slots. Each task passes the Hangfire job id, or the
 * whole PerformContext, to DriverLicensingServiceManager and logs its own exception. The method
 * completes only when every started task has finished.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elrarel.ServiceManager.Services;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;
using Hangfire.Server;

namespace Elrarel.ServiceManager.ServicesThreadManager
{
    public class DriverLicensingServiceThreadManager
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// Inquires every record with the given status whose DevDesc is still null; records that
        /// already have a DevDesc are skipped.
        /// </summary>
        public static async Task InquiryDriverLicensesInDbAsync(int licenseStatusId, PerformContext context, int threadCount = 10)
        {
            var db = DbInstance;
            // ToList runs the query once, before any task starts, so work that later changes
            // statuses does not alter this batch.
            var lst = db.DriverLicensing.AsNoTracking()
                .Where(p => p.LicenseStatusId == licenseStatusId && p.DevDesc == null)
                .Select(p => p.DriverLicenseId).ToList();

            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                // A slot is taken before each task starts and given back in finally, so at most
                // threadCount inquiries are in flight. For example, with 25 ids and threadCount
                // 10, the loop blocks at the 11th id until one task releases its slot.
                await throttler.WaitAsync();
                allTasks.Add(
                    Task.Run(async () =>
                    {
                        try
                        {
                            // The lambda captures the foreach variable item. C# gives each
                            // iteration its own copy, so each task receives its own id.
                            await DriverLicensingServiceManager.InquiryDriverLicensesAsync(item, context.BackgroundJob.Id.ToInt64());
                        }
                        catch (Exception ex)
                        {
                            // Because the exception is swallowed after logging, the Task.WhenAll
                            // below does not fault when a single record fails.
                            ex.ElmahLog();
                        }
                        finally
                        {
                            throttler.Release();
                        }
                    }));
            }

            // With an empty list this completes at once and the method returns without doing any
            // work.
            await Task.WhenAll(allTasks);
        }

        /// <summary>
        /// Sends each record with status 14 to
        /// DriverLicensingServiceManager.PayDriverLicensingAsync, using the same throttle as the
        /// inquiry.
        /// </summary>
        public static async Task PayDriverLicensingAsync(PerformContext context, int threadCount = 10)
        {
            var db = DbInstance;
            var lst = db.DriverLicensing.AsNoTracking()
                .Where(p => p.LicenseStatusId == 14)
                .Select(p => p.DriverLicenseId).ToList();

            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                await throttler.WaitAsync();
                allTasks.Add(
                    Task.Run(async () =>
                    {
                        try
                        {
                            await DriverLicensingServiceManager.PayDriverLicensingAsync(item, context.BackgroundJob.Id.ToInt64());
                        }
                        catch (Exception ex)
                        {
                            ex.ElmahLog();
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
        /// Selects records with status 21 and passes each id, along with the job id, to
        /// DriverLicensingServiceManager.PayDriverLicensingAsync under the same throttle.
        /// </summary>
        public static async Task AcceptDriverLicensingAsync(PerformContext context, int threadCount = 10)
        {
            var db = DbInstance;
            var lst = db.DriverLicensing.AsNoTracking()
                .Where(p => p.LicenseStatusId == 21)
                .Select(p => p.DriverLicenseId).ToList();

            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                await throttler.WaitAsync();
                allTasks.Add(
                    Task.Run(async () =>
                    {
                        try
                        {
                            await DriverLicensingServiceManager.PayDriverLicensingAsync(item, context.BackgroundJob.Id.ToInt64());
                        }
                        catch (Exception ex)
                        {
                            ex.ElmahLog();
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
        /// Splits the date range into single days and runs one reject call per day, with up to
        /// threadCount days at once.
        /// </summary>
        public static async Task RejectOldDriverLicensingRequestAsync(DateTime fromDate, DateTime toDate, PerformContext context, int threadCount = 10)
        {
            var db = DbInstance;
            var lst = new List<DateTime>();
            // Days are stepped from fromDate, keeping its time of day. For example, from day D at
            // 10:00 to day D+2 at 09:00 gives D 10:00 and D+1 10:00, because D+2 10:00 is past
            // toDate. If fromDate is after toDate, the list is empty.
            while (fromDate <= toDate)
            {
                lst.Add(fromDate);
                fromDate = fromDate.AddDays(1);
            }

            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                await throttler.WaitAsync();
                allTasks.Add(
                    Task.Run(async () =>
                    {
                        try
                        {
                            // The same day is passed as both the start and the end, so each call
                            // covers one day.
                            await DriverLicensingServiceManager.RejectOldDriverLicensingRequestAsync(item, item, context);
                        }
                        catch (Exception ex)
                        {
                            ex.ElmahLog();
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
