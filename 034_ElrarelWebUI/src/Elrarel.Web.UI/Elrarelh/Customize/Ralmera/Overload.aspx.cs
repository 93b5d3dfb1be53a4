/*
 * Code-behind for a page with an empty load handler, so only markup renders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Elrarel.Web.UI.Elrarelh.Customize.Ralmera
{
    public partial class Overload : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
