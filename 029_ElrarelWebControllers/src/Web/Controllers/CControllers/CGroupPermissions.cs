/*
 * Provides static data access for the records that link security groups to application pages: it
 * lists the permissions view, saves a permission as an insert or an update, removes one by id, and
 * fetches one by id. Each method reads DbInstance once and so works on its own new entity context,
 * which no other method shares. Save and remove report success only when SaveChanges reports at
 * least one written row. Only a successful save writes a log entry.
 */
namespace Elrarel.Web.Controllers.CControllers
{
    using System.Linq;

    using Elrarel.Monitoring;
    using Elrarel.Share;
    using Elrarel.Web.DAL;
    using Elrarel.Web.Share;

    /// <summary>
    /// Class CGroupPermissions.
    /// </summary>
    public class CGroupPermissions
    {
        /// <summary>
        /// Gets the database instance.
        /// </summary>
        /// <value>The database instance.</value>
        private static ElrarelEntities DbInstance
        {
            get
            {
                // Every read of this property constructs a new context, so two reads never return
                // the same instance.
                return new ElrarelEntities();
            }
        }

        /// <summary>
        /// Groups the permissions list.
        /// </summary>
        /// <returns>IQueryable.</returns>
        public static IQueryable GroupPermissionsList()
        {
            ElrarelEntities dBinstance = DbInstance;

            // The query is deferred: it runs only when the caller enumerates it, against the
            // context created just above.
            return dBinstance.vwSecurityGroupsPages.AsQueryable();
        }

        /// <summary>
        /// Groups the permission save.
        /// </summary>
        /// <param name="groupPermission">The group permission.</param>
        /// <returns>ServiceResult.</returns>
        public static ServiceResult GroupPermissionSave(SecurityGroupsPages groupPermission)
        {
            ElrarelEntities dBinstance = DbInstance;

            // An id of 0 marks a new record to insert; any other id is treated as an existing row
            // to update.
            if (groupPermission.GroupPermissionId == 0)
            {
                dBinstance.SecurityGroupsPages.Add(groupPermission);
            }
            else
            {
                // Loads the row through this context so that SaveChanges picks up the copied
                // values; the passed object is not attached for an update.
                var tempGroupPermission = dBinstance.SecurityGroupsPages.FirstOrDefault(p => p.GroupPermissionId == groupPermission.GroupPermissionId);
                tempGroupPermission.SecurityGroupId = groupPermission.SecurityGroupId;
                tempGroupPermission.ApplicationPageId = groupPermission.ApplicationPageId;
                tempGroupPermission.IsEdit = groupPermission.IsEdit;
                tempGroupPermission.IsShow = groupPermission.IsShow;
            }

            // SaveChanges returns the number of entries written; zero leads to the unsuccessful
            // result below.
            int retVal = dBinstance.SaveChanges();

            if (retVal > 0)
            {
                // The log entry uses the caller's object, not the row reloaded above.
                groupPermission.InsertLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            else
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        /// <summary>
        /// Groups the permission remove.
        /// </summary>
        /// <param name="groupPermissionId">The group permission identifier.</param>
        /// <returns>ServiceResult.</returns>
        public static ServiceResult GroupPermissionRemove(int groupPermissionId)
        {
            ElrarelEntities dBinstance = DbInstance;
            // Loads the row through this same context so that Remove acts on an entity that
            // context tracks.
            SecurityGroupsPages temp = dBinstance.SecurityGroupsPages.FirstOrDefault(p => p.GroupPermissionId == groupPermissionId);
            dBinstance.SecurityGroupsPages.Remove(temp);
            int retVal = dBinstance.SaveChanges();
            if (retVal > 0)
            {
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            else
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        /// <summary>
        /// Groups the permission get by identifier.
        /// </summary>
        /// <param name="groupPermissionId">The group permission identifier.</param>
        /// <returns>System.Object.</returns>
        public static object GroupPermissionGetById(int groupPermissionId)
        {
            ElrarelEntities dBinstance = DbInstance;

            // Returns the matching row, or null when no row has that id.
            return dBinstance.SecurityGroupsPages.FirstOrDefault(p => p.GroupPermissionId == groupPermissionId);
        }
    }
}
