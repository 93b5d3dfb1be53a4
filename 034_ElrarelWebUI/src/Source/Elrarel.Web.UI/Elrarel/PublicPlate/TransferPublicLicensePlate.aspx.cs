/*
 * Code-behind for the public license plate transfer page; Page_Load is empty.
 */
using System;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.UI.Elrarel.PublicPlate
{
	public partial class TransferPublicLicensePlate : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		}
	}
}
