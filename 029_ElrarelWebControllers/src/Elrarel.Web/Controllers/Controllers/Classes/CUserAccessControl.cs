/*
 * Builds the license-status and subsystem lists for the signed-in user. LicenseStatusesAsync reads
 * the vwLicensingStatusesUserAccess view for one subsystem and narrows it by the user's security
 * group. For the account named sysowner, it replaces that result with every status of the
 * subsystem. It can prepend an id-0 "all" entry. Two public wrappers expose the list either as
 * bare ids or as full models with that entry. SubSystemsAsync returns active subsystems as id/text
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Elrarel.Share.Extensions;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CUserAccessControl
    {
        static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// withAll adds the id-0 entry. includeIsEdit keeps only rows whose IsEdit is true.
        /// </summary>
        private static async Task<List<LicenseStatusesResultModel>> LicenseStatusesAsync(int subSystemId, bool withAll, bool includeIsEdit)
        {
            var db = DbInstance;
            var q = db.vwLicensingStatusesUserAccess.Where(p => p.SubSystemId == subSystemId && p.IsShow == true).AsQueryable();
            if (includeIsEdit)
                q = q.Where(p => p.IsEdit == true);

            // SecurityAdmin, Admin and every unlisted group see only rows for their own user name.
            // Support and UsersSupport skip the filter and get rows for all users.
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case (int)e_DotNetAccessLevels.SecurityAdmin:
                case (int)e_DotNetAccessLevels.Admin:
                    q = q.Where(p => p.UserName == CurrentUser.CurrentUserInfo.UserName);
                    break;
                case (int)e_DotNetAccessLevels.Support:
                case (int)e_DotNetAccessLevels.UsersSupport:
                    break;
                default:
                    q = q.Where(p => p.UserName == CurrentUser.CurrentUserInfo.UserName);
                    break;
            }


            var result = q.ToList();

            var filnalResult = result.MapAndCloneList<LicenseStatusesResultModel>();


            // The name is compared after ToLower, so any casing of sysowner matches. That branch
            // ignores the IsShow and includeIsEdit filters and marks each status as shown and
            // editable.
            if (CurrentUser.CurrentUserInfo.UserName.ToLower() == "sysowner")
            {
                filnalResult.Clear();
                var superAdmin = db.LicensingStatuses.Where(p => p.SubSystemId == subSystemId).ToList();

                foreach (var item in superAdmin)
                {
                    filnalResult.Add(new LicenseStatusesResultModel
                    {
                        LicenseStatusId = item.LicenseStatusId,
                        LicenseStatusTitle = item.Title,
                        IsShow = true,
                        IsEdit = true
                    });
                }
            }


            if (withAll)
            {
                // The id-0 entry is added only when at least one real status exists. A user with
                // no access therefore gets an empty list, not a lone "all" entry.
                if (filnalResult.Count > 0)
                {
                    filnalResult.Insert(0, new LicenseStatusesResultModel
                    {
                        LicenseStatusId = 0,
                        LicenseStatusTitle = "همه",
                        IsShow = true,
                        IsEdit = false
                    });
                }
            }

            // Sorting by LicenseStatusId puts the id-0 entry ahead of any positive id.
            filnalResult = filnalResult.Distinct().OrderBy(p => p.LicenseStatusId).ToList();
            return filnalResult;
        }


        public static async Task<List<int>> AccessLicenseStatuseIdsAsync(int subSystemId, bool includeIsEdit = false)
        {
            // withAll is false, so the id-0 placeholder never appears among the returned ids.
            var statuses = await LicenseStatusesAsync(subSystemId, false, includeIsEdit);
            return statuses.Select(p => p.LicenseStatusId).ToList();
        }

        public static async Task<List<LicenseStatusesResultModel>> AccessLicenseStatusesAsync(int subSysetmId, bool includeIsEdit = false)
        {

            var statuses = await LicenseStatusesAsync(subSysetmId, true, includeIsEdit);
            return statuses;
        }

        /// <summary>
        /// The query has no OrderBy, so subsystems follow the order the database returns. ItemOrder
        /// is set only on the placeholder.
        /// </summary>
        public static async Task<object> SubSystemsAsync(bool withAll)
        {
            var db = DbInstance;
            var result = new List<SubSystems>();
            if (withAll)
                result.Add(new SubSystems { SubSystemId = 0, Title = "همه" ,ItemOrder = 0 , IsActive = true, DeveloperShow = true, TicketShow = true,AccessListShow =true ,GeneralShow = true});

            result.AddRange(
                db.SubSystems.Where(p => p.IsActive == true).ToList()
                );
            // Each item is projected to an anonymous object with lowercase id and text members.
            // With withAll, the id-0 entry comes first.
            return result.Select(p => new { id = p.SubSystemId, text = p.Title }).ToList();
        }
    }
}
