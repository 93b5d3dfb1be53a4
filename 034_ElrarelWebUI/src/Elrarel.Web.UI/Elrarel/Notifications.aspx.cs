/*
 * Notifications code-behind; Page_Load is empty, so the page does no server-side work.
 */
using System;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using Elrarel.Share;

namespace Elrarel.Web.UI.Elrarel
{
    public class Notifications : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
