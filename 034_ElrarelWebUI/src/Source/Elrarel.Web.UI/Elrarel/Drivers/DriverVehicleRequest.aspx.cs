/*
 * Code-behind for the driver vehicle request page; Page_Load is empty, so the server adds nothing
 * on load.
 */
using System;
using System.Web;
using Elrarel.Share;
using Elrarel.Utility;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using Newtonsoft.Json;

namespace Elrarel.Web.UI.Elrarel.Drivers
{
    public partial class DriverVehicleRequest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
