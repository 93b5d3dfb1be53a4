/*
 * Page class whose load handler is empty, so the page runs no server-side code when it loads.
 */
using System;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using Elrarel.Customize.Zenritor;
using Elrarel.Share;
using Elrarel.Utility;

namespace Elrarel.Web.UI.Elrarel.Sms
{
    public class SmsRecivedList : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
