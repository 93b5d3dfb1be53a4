/*
 * TerminalStoreRooms code-behind with a Page_Load that runs no code.
 */
using System;
using System.Web.UI;

namespace Elrarel.Web.UI.Elrarel.Terminals
{
    public class TerminalStoreRooms : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
