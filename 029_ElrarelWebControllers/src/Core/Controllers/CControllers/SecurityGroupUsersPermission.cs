/*
 * Static create, read, update and delete helpers for user-to-security-group assignment rows. Each
 * method reads the DbInstance property once, which builds a fresh context, and does all its work
 * on that context. The save and remove paths write a log entry only after SaveChanges reports at
 * least one changed row. They then return a success or failure ServiceResult.
 */
using PA.Framework;
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using System.Linq;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CSecurityGroupUsersPermission
    {
       /// <summary>
       /// Each read returns a new context, so callers keep it in a local to track and save changes
       /// on the same instance.
       /// </summary>
       static ElrarelEntities DbInstance
       {
            get
            {
                return new ElrarelEntities();
            }
        }

        /// <summary>
        /// Returns a deferred query on an undisposed context; the database is hit only when the
        /// caller enumerates it.
        /// </summary>
        public static IQueryable SecurityGroupUsersPermissionList()
        {
            var db = DbInstance;
            return db.UsersSecurityGroup.AsQueryable();
        }

        public static ServiceResult SecurityGroupUsersPermissionSave(UsersSecurityGroup UsersSecurityGroup)
        {
            UsersSecurityGroup defaultUsersSecurityGroup = null;
            var db = DbInstance;

            // An id of 0 marks a new row to insert; any other id updates the stored row with that
            // id.
            if (UsersSecurityGroup.SecurityGroupUsersPermissionId == 0)
            {

                db.UsersSecurityGroup.Add(UsersSecurityGroup);
            }

            else
            {
                // Only UserId, GroupPermissionId and UserName are copied onto the tracked row, so
                // other stored columns keep their values.
                defaultUsersSecurityGroup = db.UsersSecurityGroup.Where(p => p.SecurityGroupUsersPermissionId == UsersSecurityGroup.SecurityGroupUsersPermissionId).FirstOrDefault();
                defaultUsersSecurityGroup.UserId = UsersSecurityGroup.UserId;
                defaultUsersSecurityGroup.GroupPermissionId = UsersSecurityGroup.GroupPermissionId;
                defaultUsersSecurityGroup.UserName = UsersSecurityGroup.UserName;
            }

            int status = db.SaveChanges();

            if (status > 0)
            {
                // The update path always assigns this variable, so null here means an insert and
                // picks InsertLog over UpdateLog.
                if (defaultUsersSecurityGroup == null)
                {
                    UsersSecurityGroup.InsertLog();
                }
                else
                {
                    defaultUsersSecurityGroup.UpdateLog();
                }
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            else
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        public static ServiceResult SecurityGroupUsersRemove(int securityGroupUsersPermissionId)
        {
            var db = DbInstance;
            // The row is loaded on the same context so Remove can delete the tracked entity.
            var item = db.UsersSecurityGroup.Where(p => p.SecurityGroupUsersPermissionId == securityGroupUsersPermissionId).FirstOrDefault();
            db.UsersSecurityGroup.Remove(item);
            int status = db.SaveChanges();

            if (status > 0)
            {
                item.DeleteLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            else
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        public static object SecurityGroupUsersGetById(int securityGroupUsersPermissionId)
        {
            var db = DbInstance;
            return db.UsersSecurityGroup.Where(p => p.SecurityGroupUsersPermissionId == securityGroupUsersPermissionId).FirstOrDefault();
        }
    }
}
