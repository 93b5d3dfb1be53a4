/*
 * Reads and writes a user's page permissions through the ElrarelEntities context and returns
 * ServiceResult messages for the save and remove calls. Each method gets its own new context from
 * DbInstance, so no tracked entities are shared between calls. The write methods call SaveChanges
 * once and then write their InsertLog, UpdateLog or DeleteLog entries only when it reports at
 * least one affected row.
 */
using System.Collections.Generic;
using System.Linq;
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.ProxyServices.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CUserPermissions
    {
        /// <summary>
        /// Each read of this property builds a new context, so every method works on its own
        /// context and change tracker.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static IQueryable UserPermissionsList()
        {
            var db = DbInstance;
            // The query is returned without being run; it runs later against the context created
            // here.
            return db.vwUserPermissionsPages.AsQueryable();
        }

        public static IQueryable UserPermissionsListByUserId(int userId)
        {
            var db = DbInstance;
            return db.vwUserPermissionsPages.Where(p => p.UserId == userId).AsQueryable();
        }

        public static ServiceResult UserPermissionSave(UserPermissionPages UserPermissionPages)
        {
            var db = DbInstance;
            UserPermissionPages selectedItem = null;
            // A UserPermissionId of 0 marks a new row to insert; any other value is treated as the
            // key of an existing row.
            if (UserPermissionPages.UserPermissionId == 0)
                db.UserPermissionPages.Add(UserPermissionPages);
            else
            {
                selectedItem = db.UserPermissionPages.FirstOrDefault(p => p.UserPermissionId == UserPermissionPages.UserPermissionId);
                // The four fields are copied onto the tracked entity so that SaveChanges writes
                // them as an update.
                selectedItem.UserId = UserPermissionPages.UserId;
                selectedItem.ApplicationPageId = UserPermissionPages.ApplicationPageId;
                selectedItem.IsEdit = UserPermissionPages.IsEdit;
                selectedItem.IsShow = UserPermissionPages.IsShow;
            }

            var resultCount = db.SaveChanges();
            if (resultCount > 0)
                if (selectedItem == null) //Insert Log
                    UserPermissionPages.InsertLog();
                else
                {
                    selectedItem.UpdateLog();
                }
            return resultCount > 0 ? ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS) : ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }

        public static ServiceResult UserPermissionSaveList(List<UserPermissionPages> UserPermissionPages)
        {
            var db = DbInstance;
            // The user is taken from the first element only, so the list must hold at least one
            // item.
            var userId = UserPermissionPages[0].UserId;
            // Every existing row for that user is removed and the list is then added, which
            // replaces the user's permissions.
            var UserPermissionPagesCurrent = (from p in db.UserPermissionPages where p.UserId == userId select p).ToList();

            foreach (var user in UserPermissionPagesCurrent)
            {
                db.UserPermissionPages.Remove(user);
            }

            foreach (var userPermissionPage in UserPermissionPages)
            {
                db.UserPermissionPages.Add(userPermissionPage);
            }

            // Removes and adds commit in one SaveChanges; for example, 3 old rows and 2 new rows
            // give a count of 5.
            var resultCount = db.SaveChanges();

            if (resultCount > 0)
            {
                UserPermissionPagesCurrent.DeleteLog();
                UserPermissionPages.InsertLog();
            }

            return resultCount > 0 ? ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS) : ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }

        public static ServiceResult UserPermissionRemove(int userPermissionId)
        {
            var db = DbInstance;
            var selectedItem = db.UserPermissionPages.FirstOrDefault(p => p.UserPermissionId == userPermissionId);
            db.UserPermissionPages.Remove(selectedItem);
            var resultCount = db.SaveChanges();
            if (resultCount > 0)
            {
                selectedItem.DeleteLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }

        public static object UserPermissionGetById(int userPermissionId)
        {
            var db = DbInstance;
            var selectedItem = db.UserPermissionPages.FirstOrDefault(p => p.UserPermissionId == userPermissionId);
            // Returns the tracked entity typed as object, or null when no row has that id.
            return selectedItem;
        }
    }
}
