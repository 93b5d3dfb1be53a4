/*
 * Weighbridge code-behind whose Page_Load contains no code at all.
 */
using System;
using System.Web.UI;

namespace Elrarel.Web.UI.Elrarel.Weighbridge
{
    public class Weighbridge : Page
    {


        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
