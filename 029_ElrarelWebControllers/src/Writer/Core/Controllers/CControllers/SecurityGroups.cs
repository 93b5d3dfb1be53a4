/*
 * Create, read, update and delete for security groups, each static method on a fresh entity
 * context. A save inserts when the id is zero and otherwise changes only the Description. Save and
 * remove write an insert or delete log only when SaveChanges reports affected rows, and return a
 * success or failure ServiceResult.
 */
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CSecurityGroups
    {

        static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        public static IQueryable SecurityGroupsList()
        {
            ElrarelEntities db = DbInstance;
            // The query is returned unexecuted, so callers can add filters before it runs.
            return db.SecurityGroups.AsQueryable();
        }

        public static ServiceResult SecurityGroupsSave(SecurityGroups item)
        {
            var db = DbInstance;

            // An id of zero marks a new group to insert.
            if (item.SecurityGroupId == 0)
                db.SecurityGroups.Add(item);
            else
            {
                SecurityGroups defaultItem = db.SecurityGroups.Where(p => p.SecurityGroupId == item.SecurityGroupId).FirstOrDefault();
                // Only Description is copied onto the tracked entity. If it is unchanged,
                // SaveChanges affects no rows and the failure result is returned.
                defaultItem.Description = item.Description;
            }

            int status = db.SaveChanges();

            // status is the number of rows SaveChanges affected.
            if (status > 0)
            {
                item.InsertLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            else
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        public static ServiceResult SecurityGroupsRemove(int securityGroupId)
        {
            var db = DbInstance;
            var item = db.SecurityGroups.Where(p => p.SecurityGroupId == securityGroupId).FirstOrDefault();
            db.SecurityGroups.Remove(item);
            int status = db.SaveChanges();

            if (status > 0)
            {
                // The delete log is written only after rows were actually removed.
                item.DeleteLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            else
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        public static object SecurityGroupsGetById(int securityGroupId)
        {
            var db = DbInstance;
            // Returns null when no group has this id.
            return db.SecurityGroups.Where(p => p.SecurityGroupId == securityGroupId).FirstOrDefault();
        }
    }
}
