/*
 * When the page loads, the Facilities header cell is hidden for users in security group 7. Every
 * other user still sees it.
 */
using System;
using System.Web.UI;
using Elrarel.Share;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.UI.Elrarel.Motorcycles
{
    public class MotorcycleList : Page
    {
        protected System.Web.UI.HtmlControls.HtmlTableCell th_Facilities;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (CurrentUser.CurrentUserInfo.SecurityGroupId == 7)//پزشکی قانونی
            {
                th_Facilities.Visible = false;
            }
        }
    }
}
