/*
 * Gives an application page a Menus list of nested child pages of the same type.
 */
namespace Elrarel.Web.Controllers.CControllers
{
    using System.Collections.Generic;
    using DAL;

    public class Menu : ApplicationPages
    {
        public List<Menu> Menus { get; set; }
    }
}
