/*
 * Builds a nested Menu tree from every ApplicationPages row. GetListApplicationPage loads the rows
 * sorted by ParentId, turns each one into a Menu and attaches it either at the top level or under
 * its parent, which the recursive FindMenu search locates anywhere in the tree built so far.
 */
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using System.Collections.Generic;
using System.Linq;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CPermission
    {
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        public static object GetListApplicationPage()
        {
            ElrarelEntities db = DbInstance;
            var menuItem = db.ApplicationPages.OrderBy(p => p.ParentId).ToList();
            List<Menu> menus = new List<Menu>();
            foreach (var item in menuItem)
            {
                // ParentId 0 marks a top-level entry. For example, pages 1 (parent 0), 2 (parent
                // 1) and 3 (parent 2) give one root, 1, with 2 beneath it and 3 beneath 2.
                if (item.ParentId == 0)
                {
                    menus.Add(new Menu
                    {
                        ApplicationPageId = item.ApplicationPageId,
                        Name = item.Name,
                        Url = item.Url,
                        Menus = new List<Menu>()
                    });
                }
                else
                {
                    // Searches every level, not just the roots, so a child can hang under a menu
                    // that is itself nested.
                    var parentMenu = FindMenu(menus, p => p.ApplicationPageId == item.ParentId);
                    parentMenu.Menus.Add(new Menu
                    {
                        ApplicationPageId = item.ApplicationPageId,
                        Name = item.Name,
                        Url = item.Url,
                        Menus = new List<Menu>()
                    });
                }
            }
            return menus;
        }

        /// <summary>
        /// Depth-first, pre-order search: each menu is tested before its children, and the first
        /// match wins. A null list or no match anywhere returns null.
        /// </summary>
        private static Menu FindMenu(IEnumerable<Menu> list, System.Func<Menu, bool> match)
        {
            if (list == null)
                return null;
            foreach (var menu in list)
            {
                if (match(menu))
                    return menu;
                var found = FindMenu(menu.Menus, match);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
