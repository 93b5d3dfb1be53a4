/*
 * Reads and writes the Notifications table through static methods, each of which gets its own new
 * ElrarelEntities context from DbInstance, so calls share no tracked entities or pending changes.
 * The list methods filter on the audience flags HolderIsShow, NavyIsShow and AdminIsShow, sort the
 * rows and return them as queries that run only when the caller enumerates them. The write methods
 * call SaveChanges and count any positive number of affected rows as success. They then log the
 * entity through InsertLog or DeleteLog and wrap the outcome in a ServiceResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CNotifications
    {
        /// <summary>
        /// Creates a fresh context on every access, so an entity loaded by one method is not
        /// tracked by the context of another.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        public static object GetNotification()
        {
            ElrarelEntities db = DbInstance;
            // Projects only id and title for all rows; the query is not executed here, so it runs
            // whenever the caller enumerates it.
            var q = db.Notifications.Select(p => new { p.NotificationId, p.Title });
            return q;
        }

        public static string GetNotificationContent()
        {
            ElrarelEntities db = DbInstance;
            var q = db.Notifications.Select(p => new { p.NotificationId, p.Title });
           // Takes the title of whichever row the database yields first; when the table is empty
           // the result is null.
           return q.Select(p => p.Title).FirstOrDefault();
        }

        public static ServiceResult SaveNotification(string context)
        {
            ElrarelEntities db = DbInstance;
            Notifications notification = new Notifications();
            // Treats the table as holding one message: if any row exists, its title is
            // overwritten; otherwise a new row is added.
            Notifications bato = db.Notifications.FirstOrDefault();
            if (bato != null)
            {
                bato.Title = context;
            }
            else
            {
                notification.Title = context;
                db.Notifications.Add(notification);
            }
            // SaveChanges returns the number of rows written; when it is zero this overload
            // returns null instead of an unsuccessful result.
            var res = db.SaveChanges();
            if (res > 0)
            {
                notification.InsertLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            }
            else
                return null;
        }

        public static IQueryable GetNotificationList()
        {
            ElrarelEntities db = DbInstance;
            // Orders by id descending, so the highest id comes first.
            return db.Notifications.AsQueryable().OrderByDescending(p => p.NotificationId);
        }

        public static IQueryable GetNotificationForNavy()
        {
            ElrarelEntities db = DbInstance;
            return db.Notifications.AsQueryable().Where(p => p.NavyIsShow == true).OrderByDescending(p => p.NotificationId);
        }

        public static IQueryable GetNotificationForUsers()
        {
            ElrarelEntities db = DbInstance;
            // Security group 6 sees holder-flagged rows and group 7 sees navy-flagged rows, each
            // newest CreatedDate first; any other group gets null, so callers must handle a null
            // query.
            if (CurrentUser.CurrentUserInfo.SecurityGroupId == 6)
            {
                return db.Notifications.AsQueryable().Where(p => p.HolderIsShow == true).OrderByDescending(p => p.CreatedDate);
            }
            else if (CurrentUser.CurrentUserInfo.SecurityGroupId == 7)
            {
                return db.Notifications.AsQueryable().Where(p => p.NavyIsShow == true).OrderByDescending(p => p.CreatedDate);
            }
            else
                return null;
        }

        public static IQueryable GetNotificationForHolder()
        {
            ElrarelEntities db = DbInstance;
            return db.Notifications.AsQueryable().Where(p => p.HolderIsShow == true).OrderByDescending(p => p.NotificationId);
        }

        public static IQueryable GetNotificationForAdmin()
        {
            ElrarelEntities db = DbInstance;
            return db.Notifications.AsQueryable().Where(p => p.AdminIsShow == true).OrderByDescending(p => p.NotificationId);
        }

        public static object GetNotificationById(int notificationId)
        {
            ElrarelEntities db = DbInstance;
            // Returns the matching entity, or null when no row has that id.
            return db.Notifications.AsQueryable().FirstOrDefault(p => p.NotificationId == notificationId);
        }

        public static object RemoveNotificationById(int notificationId)
        {
            ElrarelEntities db = DbInstance;
            // When the id is missing, nothing is removed, SaveChanges writes zero rows and the
            // unsuccessful result is returned.
            Notifications notification = db.Notifications.AsQueryable().FirstOrDefault(p => p.NotificationId == notificationId);
            if (notification != null)
                db.Notifications.Remove(notification);
            var res = db.SaveChanges();
            if (res > 0)
            {
                notification.DeleteLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            }
            else
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم");
        }

        public static object SaveNotification(Notifications notification)
        {
            ElrarelEntities db = DbInstance;
            // CreatedDate is set to the server's local time on every save, including edits of
            // existing rows.
            notification.CreatedDate = DateTime.Now;
            Notifications n = new Notifications();
            // A non-zero id loads the stored row, and the field copies below update it. With id 0,
            // n stays a fresh, untracked object, and the incoming notification itself is the
            // entity that gets inserted.
            if (notification.NotificationId != 0)
            {
                n = db.Notifications.AsQueryable().FirstOrDefault(p => p.NotificationId == notification.NotificationId);
            }
            n.HolderIsShow = notification.HolderIsShow;
            n.NavyIsShow = notification.NavyIsShow;
            n.AdminIsShow = notification.AdminIsShow;
            n.CreatedDate = notification.CreatedDate;
            n.Title = notification.Title;
            if (notification.NotificationId == 0)
            {
                db.Notifications.Add(notification);
            }
            // Any positive count of written rows counts as success; zero rows gives the
            // unsuccessful result.
            var res = db.SaveChanges();
            if (res > 0)
            {
                notification.InsertLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            }
            else
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم");
        }
    }
}
