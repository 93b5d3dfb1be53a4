/*
 * Code-behind for the navy dashboard page; its load handler does nothing.
 */
using System;
using System.Web;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.UI.Elrarel.Dashboards
{
    public partial class NavyDashboard : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
