/*
 * TrafficLicenseRequest code-behind with an empty Page_Load and no fields.
 */
using System;
using System.Web.UI;
using Elrarel.Share;

namespace Elrarel.Web.UI.Elrarel.TrafficLicense
{
    public class TrafficLicenseRequest : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
