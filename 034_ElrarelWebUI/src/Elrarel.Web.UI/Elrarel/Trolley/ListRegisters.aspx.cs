/*
 * ListRegisters code-behind; Page_Load is empty, so nothing runs server-side.
 */
using System;
using System.Web.UI;

namespace Elrarel.Web.UI.Elrarel.Trolley
{
    public class ListRegisters : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
