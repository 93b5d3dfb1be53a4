/*
 * Manages which users may view or edit records in given licensing statuses, with each method
 * working on its own newly created entity context. Statuses are listed per subsystem. Granting
 * access either expands a subsystem into all its statuses through StatusesListAsync or uses one
 * status id, then inserts one access row for each status the user does not have yet. Removal
 * deletes a single access row by its id, and both the add and remove methods turn the SaveChanges
 * count into a ServiceResult.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using System;
using System.Data.Entity.Core.EntityClient;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    public class CLicensingStatucesUserAccess
    {

        /// <summary>
        /// Every read of this property builds a new context, so each caller gets its own separate
        /// unit of work.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
            
        }

        /// <summary>
        /// For example, a subsystem with three stored statuses yields three entries, or four when
        /// withAll adds the extra first entry.
        /// </summary>
        public  async static Task<System.Collections.Generic.List<LicensingStatuses>> StatusesListAsync(int subSysetmId, bool withAll)
        {
             ElrarelEntities db = DbInstance;
            System.Collections.Generic.List<LicensingStatuses> result = new System.Collections.Generic.List<LicensingStatuses>();
            if (withAll)
            {
                // This entry carries LsId 0 and exists only in the returned list; it is never
                // added to the context.
                result.Add(new LicensingStatuses { LsId = 0, Title = "همه", SubSystemId = subSysetmId });
            }

            var resultStatuses = db.LicensingStatuses.Where(p=>p.SubSystemId==subSysetmId).ToList();
            result.AddRange(resultStatuses);
            return result;
        }

        /// <summary>
        /// لیست سطوح دسترسی کاربران
        /// </summary>
        public async static Task<System.Object> StatusesAccessListAsync(int subSystemId)
        {
             ElrarelEntities db = new ElrarelEntities();
            var q = db.vwLicensingStatusesUserAccess.AsQueryable();
            // A subsystem id of zero or less skips the filter and returns access rows for every
            // subsystem.
            if (subSystemId > 0) q = q.Where(p => p.SubSystemId == subSystemId);
            return q.ToList();
        }

        /// <summary>
        /// تعریف سطح دسترسی کاربر
        /// </summary>
        public async static Task<ServiceResult> AddLicensingStatusesUserAccessAsync(LicensingStatusesUserAccessModel param)
        {
             ElrarelEntities db = new ElrarelEntities();

            // An unknown user name returns a failure before any row is built.
            DAL.Users selectedUser = db.Users.FirstOrDefault(p => p.UserName == param.UserName);
            if (selectedUser == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
            }

            System.Collections.Generic.List<int> statusIds = new System.Collections.Generic.List<int>();

            // A non-zero SubSystemId takes priority over LsId, so every status of that subsystem
            // is granted. Passing withAll as false keeps the LsId 0 entry from becoming a row.
            if (param.SubSystemId.GetValueOrDefault() != 0)
            {
                var statuses = await StatusesListAsync(param.SubSystemId.Value,false);
                statusIds.AddRange(statuses.Select(p => p.LsId));
            }
            else
            {
                // On this path LsId must have a value, because .Value throws
                // InvalidOperationException when it is null.
                statusIds.Add(param.LsId.Value);
            }

            foreach (var id in statusIds)
            {
                // The user's name, id and full name are copied into the row, and the creation date
                // is stored both as a DateTime and as Shamsi year, month and day parts.
                LicenseStatusesUserAccess newItem = new LicenseStatusesUserAccess
                {
                    UserName = selectedUser.UserName,
                    UserId = selectedUser.UserId,
                    FullName = selectedUser.FullName,
                    LsId = id,
                    RequestByUser = CurrentUser.CurrentUserInfo.UserName,
                    IsShow = param.IsShow,
                    IsEdit = param.IsEdit,
                    CreateDate = DateTime.Now,
                    RegYear = DateTime.Now.ToShamsiYear(),
                    RegMonth = DateTime.Now.ToShamsiMonth(),
                    RegDay = DateTime.Now.ToShamsiDay()
                };

                // A row is added only when this user name and status pair is not already stored;
                // existing rows keep their old IsShow and IsEdit flags.
                LicenseStatusesUserAccess existUserAccess = db.LicenseStatusesUserAccess.FirstOrDefault(p => p.UserName == selectedUser.UserName && p.LsId == id);
                if (existUserAccess != null)
                {
                }
                else
                    db.LicenseStatusesUserAccess.Add(newItem);
            }
            // If the user already held every requested status, nothing is inserted and the count
            // of 0 reports failure. If three statuses were requested and one already existed, the
            // count is 2 and the result is success.
            int savedCnt = db.SaveChanges();
            if (savedCnt > 0)
            {
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }

        /// <summary>
        /// حذف سطح دسترسی کاربر
        /// </summary>
        public async static Task<ServiceResult> RemoveLicensingStatusesUserAccessAsync(int licensingStatusesUserAccessId)
        {
             ElrarelEntities db = new ElrarelEntities();
            // An id that is not found is reported as success, so repeating a delete still
            // succeeds.
            LicenseStatusesUserAccess existUserAccess = db.LicenseStatusesUserAccess.FirstOrDefault(p => p.LicenseStatusesUserAccessId == licensingStatusesUserAccessId);
            if (existUserAccess == null)
            {
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }

            db.LicenseStatusesUserAccess.Remove(existUserAccess);
            int savedCnt = db.SaveChanges();
            if (savedCnt > 0)
            {
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }
    }
}
