/*
 * Master page that sends unauthenticated visitors to the login page, then fills its navigation
 * from a static HTML file and shows the support contact and customization settings.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.UI
{
    public partial class MainMaster : System.Web.UI.MasterPage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            EnableViewState = false;
            if (!CurrentUser.IsAuthenticated)
            {
                // Passing true ends the response, so the menu and settings below are never loaded
                // for an anonymous request.
                Response.Redirect("/login.aspx", true);
            }
            navContent.InnerHtml = System.IO.File.ReadAllText(Server.MapPath("/Menus/Menu.html"));
            SupportContact.InnerText = global::Elrarel.Web.Share.SystemSettings.DbSettingItems.SupportContact;
            this.txtVersion.InnerText = global::Elrarel.Web.Share.SystemSettings.Customize.ToString();
        }


    }
}
