using System;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using Elrarel.Controllers;
using Elrarel.Customize.Zenritor;
using Elrarel.OverLoad;
using Elrarel.Restfull;
using Elrarel.OverLoad.Share.ViewModels;
using Elrarel.Share;
using Elrarel.Utilities;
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
