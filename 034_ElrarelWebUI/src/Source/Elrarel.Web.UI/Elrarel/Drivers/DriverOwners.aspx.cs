/*
 * Code-behind for the driver owners page; its Page_Load handler does nothing.
 */
using System;
using System.Web;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.UI.Elrarel.Drivers
{
    public partial class DriverOwners : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
