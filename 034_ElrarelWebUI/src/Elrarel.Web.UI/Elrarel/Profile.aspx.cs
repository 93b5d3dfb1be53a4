/*
 * Page class with an empty load handler and no other members.
 */
using System;
using System.Web.UI;
using Elrarel.Share;

namespace Elrarel.Web.UI.Elrarel.Users
{
    public class Profile : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
