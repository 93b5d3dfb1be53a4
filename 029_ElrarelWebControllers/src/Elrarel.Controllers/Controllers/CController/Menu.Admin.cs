/*
 * Models an application page as a tree node, with nullable edit and show flags that may be left
 * unset.
 */
namespace Elrarel.Web.Controllers.CControllers
{
    using System.Collections.Generic;
    using DAL;

    public class MenuAdmin : ApplicationPages
    {
        public List<MenuAdmin> children { get; set; }
        public bool? IsEdit { get; set; }
        public bool? IsShow { get; set; }
    }
}
