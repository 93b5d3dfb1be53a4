/*
 * ShowFAQ code-behind; Page_Load is empty, adding no server logic.
 */
using System;
using System.Web;
using System.Web.UI;

namespace Elrarel.Web.UI.Elrarel
{
    public class ShowFAQ : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
