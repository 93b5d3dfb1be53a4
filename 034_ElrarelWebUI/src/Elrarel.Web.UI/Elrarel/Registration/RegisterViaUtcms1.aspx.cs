/*
 * RegisterViaUtcms1 code-behind with an empty Page_Load and no other members.
 */
using System;
using System.Web.UI;
using Elrarel.Share;

namespace Elrarel.Web.UI.Elrarel.Registration
{
    public class RegisterViaUtcms1 : Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
