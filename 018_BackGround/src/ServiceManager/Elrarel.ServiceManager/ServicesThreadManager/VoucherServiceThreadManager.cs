/*
 * Refreshes the Utcms driver-vehicle data for each driver licensing record with status 2. It runs
 * up to threadCount updates at the same time. The ids are read once through a fresh context. Each
 * id gets its own task, which calls DriverVehiclesService, logs any exception and frees its
 * semaphore slot in finally.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elrarel.ServiceManager.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;

namespace Elrarel.ServiceManager.ServicesThreadManager
{
    public class VoucherServiceThreadManager
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task UpdateUtcmsDriverVehiclesAsync(int threadCount = 10)
        {
            var db = DbInstance;
            // AsNoTracking and ToList read the ids once, before any task starts. Later status
            // changes therefore do not alter the batch.
            var lst = db.DriverLicensing.AsNoTracking()
                .Where(p => p.LicenseStatusId == 2)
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
                            // The method takes no PerformContext, so no job id is passed along
                            // with the record id.
                            await Elrarel.Utcms.Services.DriverVehiclesService.UpdateUtcmsDriverVehiclesAsync(item);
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
