/*
 * Runs background-job batches over vehicle licensing records, processing them in parallel with a
 * limit on how many run at once. Most methods read matching LicensingId values once with
 * AsNoTracking; one builds a list of days, and the import asks LmsManager for tracking codes. Each
 * entry becomes a Task.Run gated by a SemaphoreSlim of threadCount slots, and calls into
 * LicensingServiceManager or the Utcms services. Each task logs its own exception and releases its
 * slot in finally. The method awaits Task.WhenAll over all started tasks, so it returns only after
 * the whole batch has finished.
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
    public class LicensingServiceThreadManager
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// Takes every record with the given status, with no further filter, and passes the action
        /// flag unchanged to each inquiry.
        /// </summary>
        public static async Task InquiryLicensesInDbAsync(int licenseStatusId, PerformContext context, bool action, int threadCount = 10)
        {
            var db = DbInstance;
            // The id list is taken once, before any task runs, so status changes made by the
            // inquiries do not affect this batch.
            var lst = db.Licensing.AsNoTracking()
                .Where(p => p.LicenseStatusId == licenseStatusId).Select(p => p.LicensingId).ToList();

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
                            // The Hangfire job id is converted to a long so that each record's
                            // processing is tied to the running job.
                            await LicensingServiceManager.InquiryVehicleLicensesAsync(item, context.BackgroundJob.Id.ToLong(), action);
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
        /// Pays every record with status 14 under the throttle.
        /// </summary>
        public static async Task PayLicensingAsync(PerformContext context, int threadCount = 10)
        {
            var db = DbInstance;
            var lst = db.Licensing.AsNoTracking()
                .Where(p => p.LicenseStatusId == 14).Select(p => p.LicensingId).ToList();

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
                            await LicensingServiceManager.PayLicensingAsync(item, context.BackgroundJob.Id.ToLong());
                            // The delay runs while the semaphore slot is still held. Each slot
                            // therefore handles at most about one payment per second, plus the
                            // time of the call. If PayLicensingAsync throws, the delay is skipped.
                            await Task.Delay(1000);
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
        /// Takes the records with status 21 and runs LicensingServiceManager.PayLicensingAsync on
        /// each. It uses the same one-second hold per slot as PayLicensingAsync above.
        /// </summary>
        public static async Task AcceptLicensingAsync(PerformContext context, int threadCount = 10)
        {
            var db = DbInstance;
            var lst = db.Licensing.AsNoTracking()
                .Where(p => p.LicenseStatusId == 21).Select(p => p.LicensingId).ToList();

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
                            await LicensingServiceManager.PayLicensingAsync(item, context.BackgroundJob.Id.ToLong());
                            await Task.Delay(1000);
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
        /// Runs one reject call per day in the range, passing that day as both the start and the
        /// end.
        /// </summary>
        public static async Task RejectOldLicensingRequestAsync(DateTime fromDate, DateTime toDate, PerformContext context, int threadCount = 10)
        {
            var db = DbInstance;
            var lst = new List<DateTime>();
            // The step keeps fromDate's time of day. A toDate earlier in the day than fromDate's
            // time drops the last calendar day. If fromDate is after toDate, nothing runs.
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
                            await LicensingServiceManager.RejectOldLicensingRequestAsync(item, item, context);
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
        /// Updates only the records that have the given status and a non-null, non-empty
        /// UTCMSTrackingCode.
        /// </summary>
        public static async Task UpdateVehicleLicensesViaLmsTrackingCodeAsync(int licenseStatusId, PerformContext context, int threadCount = 10)
        {
            var db = DbInstance;
            // Checking both null and empty leaves out blank codes stored either way.
            var lst = db.Licensing.AsNoTracking()
                .Where(p => p.LicenseStatusId == licenseStatusId && p.UTCMSTrackingCode != null && p.UTCMSTrackingCode != "").Select(p => p.LicensingId).ToList();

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
                            await LicensingServiceManager.UpdateVehicleLicensesViaLmsTrackingCodeAsync(item, context.BackgroundJob.Id.ToLong());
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
        /// Fetches tracking codes for the widened date range from LmsManager and imports each code
        /// concurrently.
        /// </summary>
        public static async Task ImportVehicleLicensesAsync(DateTime fromDate, DateTime toDate, PerformContext context, int threadCount = 10)
        {
            // The bounds are widened through ToStartTimeOfDate and ToEndTimeOfDate before the
            // lookup, so callers can pass plain dates.
            fromDate = fromDate.ToStartTimeOfDate();
            toDate = toDate.ToEndTimeOfDate();
            // An end time later than the current time is pulled back to DateTime.Now.
            if (toDate > DateTime.Now)
                toDate = DateTime.Now;
            // The code list is fetched once, before any import starts. An empty result completes
            // the method without starting any imports.
            var lstTrackigCode = await Elrarel.Utcms.Services.LmsManager.VehiclesLicenseTrackingCodeListAsync(fromDate, toDate);
            // A single log model built from the Hangfire job is shared by reference across all
            // import tasks. Here the job id is converted to int, while other methods convert it to
            // long.
            var jobParam = new Elrarel.Models.ServiceManager.ServiceManagerLogModel
            {
                JobId = context.BackgroundJob.Id.ToInt32(),
                JobName = context.BackgroundJob.Job.Method.Name,
                JobCreateDateTime = context.BackgroundJob.CreatedAt,
                JobType = context.BackgroundJob.Job.Type.FullName
            };
            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lstTrackigCode)
            {
                // Waiting here before starting each task keeps at most threadCount imports running
                // at once.
                await throttler.WaitAsync();
                allTasks.Add(
                    Task.Run(async () =>
                    {
                        try
                        {
                            // Each tracking code is imported independently. A failure is logged
                            // and does not stop the other codes.
                            await Elrarel.Utcms.Services.VehicleLicensesManagerService.ImportVehicleLicenseByTrackingCodeAsync(item, jobParam);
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
