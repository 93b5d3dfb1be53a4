/*
 * Code-behind for LmsLicensingImport; Page_Load is empty, so no server-side logic runs.
 */
using Elrarel.Web.Controllers.Controllers;
using System;
using System.Net.Mime;
using System.Web;
using System.Web.UI;

namespace Elrarel.Web.UI.Elrarel
{
    public class LmsLicensingImport : Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
