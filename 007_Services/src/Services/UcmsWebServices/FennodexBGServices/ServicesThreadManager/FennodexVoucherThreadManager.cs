/*
 * Hangfire job entry points that feed FennodexVoucherService with throttled, per-item calls: one
 * over each distinct vehicle owner phone number, one over selected voucher ids. At most
 * threadCount calls run at once, each task frees its slot in finally and logs its own exceptions,
 * and the job ends when all tasks have.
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
    public class FennodexVoucherThreadManager
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();
        
        public static async Task FennodexVouhersBansMehrAsync(PerformContext context, bool isResendToday, int threadCount = 10)
        {
            var db = DbInstance;
            // Distinct leaves one entry per phone number even when several vehicles share it. The
            // service then picks that number's vehicle with the highest id.
            var lst = db.Vehicles.AsNoTracking().Select(p => p.OwnerCellPhone).Distinct().ToList();
            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                await throttler.WaitAsync();
                allTasks.Add(Task.Run(async () => {
                    try
                    {
                        await FennodexVoucherService.FennodexVouhersBansMehrAsync(item, context.BackgroundJob.Id.ToInt64() , isResendToday);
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

        public static async Task FennodexPayDailyTaxAsync(PerformContext context, int threadCount = 10)
        {
            var db = DbInstance;
            // Only vouchers with RegYear 1402, RegMonth above 4 and DevCode above 30000 are
            // charged. A successful payment sets DevCode to 0, so that voucher drops out of later
            // runs.
            var lst = db.VoucherInformations.AsNoTracking()
                .Where(p => p.RegYear == 1402 && p.RegMonth > 4 && p.DevCode > 30000)
                .Select(p=>p.VoucherInformationId).Distinct().ToList();
            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                await throttler.WaitAsync();
                allTasks.Add(Task.Run(async () => {
                    try
                    {
                        // The job id from the Hangfire context is converted with ToInt64 and
                        // passed for logging.
                        await FennodexVoucherService.FennodexPayDailyTaxAsync(item , context.BackgroundJob.Id.ToInt64());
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
