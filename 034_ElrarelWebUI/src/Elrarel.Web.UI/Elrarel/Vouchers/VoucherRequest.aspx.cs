/*
 * Code-behind for VoucherRequest with a Page_Load that does nothing.
 */
using System;
using System.Web.UI;
using Elrarel.Share;

namespace Elrarel.Web.UI.Elrarel.Vouchers
{
    public class VoucherRequest : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
