/*
 * TicketRequest code-behind; Page_Load contains no code, so nothing runs server-side.
 */
using System;
using System.Web.UI;
using Elrarel.Share;

namespace Elrarel.Web.UI.Elrarel.Tickets
{
    public class TicketRequest : Page
    {


        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
