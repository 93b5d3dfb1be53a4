/*
 * Decides which application pages the current user may open and builds their menus from permission
 * views, and also lists, saves, removes and looks up page records. Every database call gets a new
 * context from DbInstance. GenerateAccessPagesList is the core: the two access checks and both
 * menu builders all draw their page rows from it. The menu builders turn those flat rows into
 * trees by grouping on ParentId. The access checks compare a requested path against each permitted
 * row's Url or SpaUrl through IsSamePagePath.
 */
using System;
using System.Linq;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using Elrarel.Share;
using System.Collections.Generic;
using Elrarel.Share.Extensions;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CApplicationPages
    {
        /// <summary>
        /// Each read of this property creates a new context, so every method below works on its own
        /// context and nothing is tracked between calls.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// An unauthenticated user gets false at once. The root path and "/default.aspx" (in any
        /// letter case) are always allowed. Any other path must match the Url of a row from
        /// GenerateAccessPagesList called with no arguments, which resolves access through the
        /// current user's name or security group.
        /// </summary>
        public static object CheckRestrictWebAccess(string path)
        {
            if (!System.Web.HttpContext.Current.User.Identity.IsAuthenticated) { return (false); }

            bool isAuthenticated = System.Web.HttpContext.Current.User.Identity.IsAuthenticated;
            if (path == "/" || path.ToLower() == "/default.aspx".ToLower())
            {
                return true;
            }
            var dbContext = GenerateAccessPagesList();
            var page = dbContext.FirstOrDefault(p => IsSamePagePath(p.Url, path));
            return page != null;
        }

        /// <summary>
        /// Compares paths after trimming, dropping a leading '~' and cutting any query string,
        /// ignoring letter case. For example, "~/Pages/Home.aspx?id=3" and "/pages/home.aspx" both
        /// reduce to the same path and match. A blank value on either side, or a path that is empty
        /// after reduction, never matches.
        /// </summary>
        private static bool IsSamePagePath(string pageUrl, string path)
        {
            if (string.IsNullOrWhiteSpace(pageUrl) || string.IsNullOrWhiteSpace(path)) return false;
            string url = pageUrl.Trim().TrimStart('~');
            string requested = path.Trim().TrimStart('~');
            int urlQuery = url.IndexOf('?');
            if (urlQuery >= 0) url = url.Substring(0, urlQuery);
            int requestedQuery = requested.IndexOf('?');
            if (requestedQuery >= 0) requested = requested.Substring(0, requestedQuery);
            return requested.Length > 0 && string.Equals(url, requested, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Unlike the web check, this one has no authentication test and no default-page shortcut,
        /// and it matches against SpaUrl instead of Url.
        /// </summary>
        public static object CheckRestrictSpaAccess(string path)
        {
            var dbContext = GenerateAccessPagesList();
            var page = dbContext.FirstOrDefault(p => IsSamePagePath(p.SpaUrl, path));
            return page != null;
        }

        /// <summary>
        /// Returns an unexecuted query over all pages, projected to an anonymous shape. RowID
        /// carries the page id, and TagedName joins DevDesc and Name with " - ". The query runs
        /// only when the caller enumerates it.
        /// </summary>
        public static IQueryable PagesList()
        {
            ElrarelEntities dbContext = DbInstance;

            return from p in dbContext.ApplicationPages
                   select new
                   {
                       RowID = p.ApplicationPageId,
                       p.IconClassType,
                       p.MenuClassType,
                       p.DevDesc,
                       p.IsMenuItem,
                       p.Name,
                       p.ParentId,
                       p.Url,
                       p.UserTypeId,
                       p.Version,
                       TagedName = p.DevDesc + " - " + p.Name,
                       p.SpaUrl,
                       p.SpaIcon,
                       p.OrderNo
                   };
        }

        public static IQueryable ParentList()
        {
            ElrarelEntities dbContext = DbInstance;

            // Top-level menu items: rows with no parent, stored as either 0 or null, that are
            // flagged as menu items.
            return from p in dbContext.ApplicationPages.Where(p => (p.ParentId == 0 || p.ParentId == null) && p.IsMenuItem == true)
                   select new
                   {
                       RowID = p.ApplicationPageId,
                       p.IconClassType,
                       p.MenuClassType,
                       p.DevDesc,
                       p.IsMenuItem,
                       p.Name,
                       p.ParentId,
                       p.Url,
                       p.UserTypeId,
                       p.Version,
                       TagedName = p.DevDesc + " - " + p.Name,
                       p.SpaUrl,
                       p.SpaIcon,
                       p.OrderNo
                   };
        }

        public static object PagesTagGroups()
        {
            ElrarelEntities dbContext = DbInstance;
            List<string> tempList = new List<string>();
            tempList.Add("");
            return dbContext.vwApplicationPagesTagGroups.ToList();
        }

        /// <summary>
        /// Keeps only permitted rows marked both as menu items and shown, then copies them into
        /// Menu objects. Each menu's children are taken from a lookup keyed by ParentId and sorted
        /// by ascending OrderNo.
        /// </summary>
        public static List<Menu> GenerateMenuTree()
        {
            var menus = new List<Menu>();
            var dbContext = GenerateAccessPagesList(CurrentUser.CurrentUserInfo.UserId, CurrentUser.CurrentUserInfo.SecurityGroupId);
            var clonedGroups = dbContext.Where(p => p.IsMenuItem == true && p.IsShow == true);
            menus = clonedGroups.MapAndCloneList<Menu>();
            var lookup = menus.ToLookup(p => p.ParentId);
            foreach (var menu in menus)
            {
                if (lookup.Contains(menu.ApplicationPageId))
                    menu.Menus = lookup[menu.ApplicationPageId].OrderBy(p => p.OrderNo).ToList();
            }
            // Roots are the items whose ParentId is 0, and they are sorted by descending OrderNo,
            // the reverse of the child order. A key missing from the lookup gives an empty
            // sequence, so no roots yields an empty list.
            return lookup[0].OrderByDescending(p=>p.OrderNo).ToList();
        }

        /// <summary>
        /// Builds the admin tree for one security group by passing userId 0, so explicit user
        /// permissions are skipped. A securityGroupId of 0 falls through to the current user's own
        /// permissions. Every node is marked shown and editable, and roots and children are both
        /// sorted by ascending OrderNo.
        /// </summary>
        public static List<MenuAdmin> GenerateMenuManagerTree(int securityGroupId)
        {
            var menus = new List<MenuAdmin>();
            var dbContext = GenerateAccessPagesList(0, securityGroupId);
            menus = dbContext.MapAndCloneList<MenuAdmin>();
            menus.ForEach(p => p.IsShow = true);
            menus.ForEach(p => p.IsEdit = true);
            var lookup = menus.ToLookup(p => p.ParentId);
            foreach (var menu in menus)
            {
                if (lookup.Contains(menu.ApplicationPageId))
                    menu.children = lookup[menu.ApplicationPageId].OrderBy(p => p.OrderNo).ToList();
            }
            return lookup[0].OrderBy(p=>p.OrderNo).ToList();
        }

        /// <summary>
        /// Resolution order: first the explicit permissions of userId, when nonzero and any exist.
        /// Then the pages of securityGroupId, when nonzero; that branch returns even if it found
        /// nothing. Otherwise, explicit permissions matched by the current user's name, then the
        /// current user's security group. A nonzero userId with no permissions and a group of 0
        /// therefore ends in the current-user branch, not in an empty result.
        /// </summary>
        public static List<vwSecurityGroupsPages> GenerateAccessPagesList(int userId = 0, int securityGroupId = 0)
        {
            ElrarelEntities dbContext = DbInstance;
            List<vwUserPermissionsPages> permitedsUser;
            List<vwSecurityGroupsPages> permitedsSecGroup = new List<vwSecurityGroupsPages>();
            if (userId != 0)
            {
                // دسترسی های بصورت صریح به کاربر داده شده
                var permitedPageList = dbContext.vwUserPermissionsPages.Where(x => x.UserId == userId).ToList();
                if (permitedPageList != null && permitedPageList.Count > 0)
                {
                    permitedsSecGroup = permitedPageList.MapAndCloneList<vwSecurityGroupsPages>();
                }
                if (permitedsSecGroup.ToList().Distinct().ToList().Count() > 0)
                {
                    return permitedsSecGroup.ToList().Distinct().ToList();
                }
            }
            if (securityGroupId != 0)
            {
                var permitedSecurityGroupPageList = dbContext.vwSecurityGroupsPages.Where(x => x.SecurityGroupId == securityGroupId).ToList();
                if (permitedSecurityGroupPageList != null && permitedSecurityGroupPageList.Count > 0)
                {
                    // Users whose PersonalityGroupId is not 1 also get every view row matching the
                    // two fixed text filters on Name and DevDesc, in addition to their group's
                    // pages. Those extra rows may overlap the group rows, which is why Distinct
                    // follows.
                    if (CurrentUser.CurrentUserInfo.PersonalityGroupId != 1)
                    {
                        var readableSecurityGroups = dbContext.vwSecurityGroupsPages.Where(x => x.Name.Contains("بهره برداری") && x.DevDesc.Contains("عادی")).ToList();
                        permitedSecurityGroupPageList.AddRange(readableSecurityGroups);
                    }

                    permitedsSecGroup = permitedSecurityGroupPageList;
                }

                return permitedsSecGroup.ToList().Distinct().ToList();
            }
            else
            {
                permitedsUser = dbContext.vwUserPermissionsPages.Where(x => x.UserName == CurrentUser.CurrentUserInfo.UserName).ToList();
                if (permitedsUser != null && permitedsUser.Count > 0)
                {
                    // Explicit user permissions replace group permissions entirely in this branch;
                    // the group is consulted only when the user has none.
                    permitedsSecGroup = permitedsUser.MapAndCloneList<vwSecurityGroupsPages>(); ;
                }
                else
                {
                    var permitedSecurityGroupPageList = dbContext.vwSecurityGroupsPages.Where(x => x.SecurityGroupId == (int)CurrentUser.CurrentUserInfo.SecurityGroupId).ToList();
                    if (permitedSecurityGroupPageList != null && permitedSecurityGroupPageList.Count > 0)
                    {
                        if (CurrentUser.CurrentUserInfo.PersonalityGroupId != 1)
                        {
                            var readableSecurityGroups = dbContext.vwSecurityGroupsPages.Where(x => x.Name.Contains("بهره برداری") && x.DevDesc.Contains("عادی")).ToList();
                            permitedSecurityGroupPageList.AddRange(readableSecurityGroups);
                        }

                        permitedsSecGroup = permitedSecurityGroupPageList;
                    }

                }

                return permitedsSecGroup.ToList().Distinct().ToList();
            }
        }

        /// <summary>
        /// An id of 0 inserts the page as a new row. Any other id loads the stored row and copies
        /// the edited fields onto it. SpaUrl and SpaIcon are not copied, so an update leaves their
        /// stored values unchanged.
        /// </summary>
        public static ServiceResult PagesSave(ApplicationPages applicationPage)
        {
            ElrarelEntities dbContext = DbInstance;

            if (applicationPage.ApplicationPageId == 0)
            {
                dbContext.ApplicationPages.Add(applicationPage);
            }
            else
            {
                var db = dbContext.ApplicationPages.Where(x => x.ApplicationPageId == applicationPage.ApplicationPageId).FirstOrDefault();

                db.IconClassType = applicationPage.IconClassType;
                db.MenuClassType = applicationPage.MenuClassType;
                db.IsMenuItem = applicationPage.IsMenuItem;
                db.Name = applicationPage.Name;
                db.ParentId = applicationPage.ParentId;
                db.Url = applicationPage.Url;
                db.UserTypeId = applicationPage.UserTypeId;
                db.Version = applicationPage.Version;
                db.DevDesc = applicationPage.DevDesc;
                db.OrderNo = applicationPage.OrderNo;
            }

            int r = dbContext.SaveChanges();

            // SaveChanges returns the number of affected rows. Saving values identical to the
            // stored ones can return 0, which is reported as "unchanged" rather than as an error.
            if (r > 0) return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_Changed);
        }

        public static ServiceResult PagesRemove(int applicationId)
        {
            ElrarelEntities dbContext = DbInstance;

            // The page is looked up by id and then removed. If the id matches no row, the lookup
            // returns null and that null is passed to Remove.
            var delapp = dbContext.ApplicationPages.Where(p => p.ApplicationPageId == applicationId).FirstOrDefault();
            dbContext.ApplicationPages.Remove(delapp);

            int r = dbContext.SaveChanges();

            if (r > 0) return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }

        public static Object PagesGetById(int applicationId)
        {
            ElrarelEntities dbContext = DbInstance;

            // Returns null when no page has this id.
            return dbContext.ApplicationPages.Where(p => p.ApplicationPageId == applicationId).FirstOrDefault();
        }

        public static ApplicationPages GetPageByUrl(string url)
        {
            ElrarelEntities dbContext = DbInstance;

            // Uses a substring match, not equality, so "Home" would match "/Pages/Home.aspx". When
            // several rows contain the text, whichever one the database returns first is used.
            return dbContext.ApplicationPages.Where(ap => ap.Url.Contains(url)).FirstOrDefault();
        }
    }

}
