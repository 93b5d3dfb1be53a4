/*
 * Updates the default password of each selected local user, running up to threadCount updates at
 * the same time. It reads the user ids once through a fresh context. It then starts one task per
 * id, and each task hands that id to AccountServiceManager. Each task logs its own exception, so
 * one failing user does not stop the others.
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
    public class AccountServiceThreadManager
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task UpdateLocalUsersDefaultPasswords(bool withOffice, int threadCount = 10)
        {
            var db = DbInstance;
            // The user named admin is never put in the list.
            var q = db.Users.AsNoTracking().Where(p => p.UserName != "admin");
            if (!withOffice)
                q = q.Where(p => p.IsOffice == false || p.IsOffice == null);

            var lst = q.Select(p => p.UserId).ToList();

            var allTasks = new List<Task>();
            var throttler = new SemaphoreSlim(initialCount: threadCount);
            foreach (var item in lst)
            {
                // Waiting here before Task.Run keeps at most threadCount updates running.
                // threadCount must be at least 1: with zero this wait never completes, and a
                // negative value makes the SemaphoreSlim constructor throw.
                await throttler.WaitAsync();
                allTasks.Add(
                    Task.Run(async () =>
                    {
                        try
                        {
                            await AccountServiceManager.UpdateLocalUsersDefaultPasswordsAsync(item);
                        }
                        catch (Exception ex)
                        {
                            ex.ElmahLog();
                        }
                        finally
                        {
                            // Releasing in finally frees the slot even after a failure; otherwise
                            // every failed user would permanently shrink the pool.
                            throttler.Release();
                        }
                    }));
            }

            await Task.WhenAll(allTasks);
        }
    }
}
