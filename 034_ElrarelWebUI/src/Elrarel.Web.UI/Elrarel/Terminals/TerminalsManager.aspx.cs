/*
 * Code-behind for TerminalsManager with an empty Page_Load and nothing else.
 */
using System;
using System.Web.UI;
using Elrarel.Share;

namespace Elrarel.Web.UI.Elrarel.Terminals
{
    public class TerminalsManager : Page
    {


        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
