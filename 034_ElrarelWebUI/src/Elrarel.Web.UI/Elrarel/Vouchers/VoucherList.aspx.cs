/*
 * Page class whose load handler is empty and has no server-side logic.
 */
using System;
using System.Web.UI;
using Elrarel.Share;

namespace Elrarel.Web.UI.Elrarel.Vouchers
{
    public class VoucherList : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
