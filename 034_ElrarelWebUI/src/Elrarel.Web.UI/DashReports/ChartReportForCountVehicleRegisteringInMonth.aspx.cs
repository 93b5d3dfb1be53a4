/*
 * Code-behind for a page whose load handler does nothing, so the page renders only its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Elrarel.Web.UI.DashReports
{
    public partial class ChartReportForCountVehicleRegisteringInMonth : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
