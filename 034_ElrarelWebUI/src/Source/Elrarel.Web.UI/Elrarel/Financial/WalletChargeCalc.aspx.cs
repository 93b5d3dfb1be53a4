/*
 * Code-behind for the wallet charge calculation page; Page_Load is empty and adds nothing on load.
 */
using System;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using Newtonsoft.Json;

namespace Elrarel.Web.UI.Elrarel.Financial
{
	public partial class WalletChargeCalc : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{

		}
	}
}
