using System;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using Elrarel.Controllers;
using Elrarel.Share;
using Elrarel.Share.CustomException;
using Elrarel.Utilities;

namespace Elrarel.Web.UI.Elrarel
{
    public class Notifications : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
