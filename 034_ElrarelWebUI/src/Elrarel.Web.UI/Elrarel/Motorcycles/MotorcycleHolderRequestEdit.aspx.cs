/*
 * Code-behind with an empty Page_Load; MotorcycleHolderRequestEdit adds no server-side behavior.
 */
using System;
using System.Web.UI;
using Elrarel.Share;
using Elrarel.Web.DAL;

namespace Elrarel.Web.UI.Elrarel.Motorcycles
{
    public class MotorcycleHolderRequestEdit : Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
