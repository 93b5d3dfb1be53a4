/*
 * Runs start-up tasks that return a ServiceResult. One reads the Settings table into the shared
 * SystemSettings.DbSettingItems.DbItems list and sets GlobalParams.ApplicationName from it. The
 * other installs a process-wide TLS certificate check. Neither method awaits anything, so each
 * finishes synchronously and returns an already completed task.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Elrarel.Share;

using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;

namespace Elrarel.Web.Controllers.Services
{
    public class CoreHandlerService
    {
        /// <summary>
        /// Each read of this property creates a new context; LoadSystemParamsAsync reads it once
        /// and uses that single instance.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// برای بارگذاری پارامتر های سیستم در اغاز آسا 
        /// </summary>
        public static async Task<ServiceResult> LoadSystemParamsAsync()
        {
            try
            {
                var db = DbInstance;
                // AsNoTracking loads the rows read-only. The whole table is materialized in one
                // query.
                var result = db.Settings.AsNoTracking().ToList();
                if (result.Any())
                {
                    Share.SystemSettings.DbSettingItems.DbItems = result.MapAndClone<System.Collections.Generic.List<Share.SystemSettingModel>>();

                    // The application name is matched by the SettingEnum.ApplicationName id. When
                    // no row has that id, GlobalParams.ApplicationName keeps its earlier value,
                    // but the result is still successful.
                    var appName = Share.SystemSettings.DbSettingItems.DbItems.FirstOrDefault(p => p.SettingId == (int) Settings.SettingEnum.ApplicationName);
                    if (appName != null)
                        GlobalParams.ApplicationName = appName.Value;

                    return ServiceResult.GetSuccessful(Share.Const.MESSAGE_SUCCESS);
                }

                // An empty Settings table counts as failure, and DbItems is left unchanged.
                return ServiceResult.GetUnSuccessful(Share.Const.MESSAGE_UN_SUCCESS);

            }
            catch (EntityException exc)
            {
                exc.ElmahLog();
                return ServiceResult.GetUnSuccessful(exc.Message);
            }
            catch (Exception exc)
            {
                exc.ElmahLog();
                return ServiceResult.GetUnSuccessful(exc.Message);
            }
        }

        public static async Task<ServiceResult> PassCertificateValidationAsync()
        {
            try
            {
                // ServicePointManager is process-wide, so this callback applies to every later
                // ServicePointManager-based connection. It accepts a server certificate only when
                // there are no SSL policy errors.
                System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate

                   (object sender, X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain,

                   System.Net.Security.SslPolicyErrors sslPolicyErrors)

                   { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; };
                return ServiceResult.GetSuccessful(Share.Const.MESSAGE_SUCCESS);
            }
            catch (EntityException exc)
            {
                return ServiceResult.GetUnSuccessful(exc.Message);
            }
        }
    }
}
