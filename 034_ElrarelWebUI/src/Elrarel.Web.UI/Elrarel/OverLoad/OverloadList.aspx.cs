/*
 * OverloadList code-behind whose only member, Page_Load, contains no code.
 */
using System;
using System.Web.UI;
using Elrarel.Share;

namespace Elrarel.Web.UI.Elrarel.OverLoad
{
    public class OverloadList : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

    }
}
