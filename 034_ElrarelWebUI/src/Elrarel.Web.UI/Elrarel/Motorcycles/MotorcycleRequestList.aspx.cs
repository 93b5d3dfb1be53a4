/*
 * Code-behind for MotorcycleRequestList with an empty Page_Load and no members.
 */
using System;
using System.Web.UI;
using Elrarel.Share;

namespace Elrarel.Web.UI.Elrarel.Motorcycles
{
    public class MotorcycleRequestList : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
