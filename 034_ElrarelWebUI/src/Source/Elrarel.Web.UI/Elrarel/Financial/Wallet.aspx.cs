/*
 * Code-behind for the wallet page; on load the deployment's Customize setting decides whether a
 * notice goes into the announce element.
 */
using System;
using System.Web.UI.HtmlControls;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Enums;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.UI.Elrarel.Financial
{
	public partial class Wallet : System.Web.UI.Page
	{
		protected HtmlGenericControl announce;
		protected void Page_Load(object sender, EventArgs e)
		{
			switch (SystemSettings.Customize)
			{
				case CustomizeEnums.DraredorDigital:
				case CustomizeEnums.ZenritorDigital:
				case CustomizeEnums.SyrinorLmsPayment:
				case CustomizeEnums.FennodexLmsPayment:
				case CustomizeEnums.TalmetorLmsPayment:
				case CustomizeEnums.BaraneVisitShow:
				case CustomizeEnums.SaryElrarel:
					//ok
                    break;


				// These two get a message that the service is not defined for the current city.
				// The switch has no default, so unlisted values leave announce as the markup set
				// it.
				case CustomizeEnums.Elrarel:
				case CustomizeEnums.SyrinorDigitalMehr:
					announce.InnerHtml = "این سرویس برای شهر جاری تعریف نشده است";
                    break;
				case CustomizeEnums.SyrinorSmart:
					announce.InnerHtml = "شهروند گرامی شارژ کیف پول فقط از طریق سامانه شهروندی شهرداری امکان پذیر است.";
                    break;
			}
		}
	}
}
