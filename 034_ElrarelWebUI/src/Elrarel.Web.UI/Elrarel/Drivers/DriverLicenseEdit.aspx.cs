/*
 * Code-behind for the driver license edit page. On load it pre-fills the user name, national code
 * and birth date inputs from the signed-in user's profile, but only when that profile has no
 * national ID.
 */
using System;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Share.Security;
using Newtonsoft.Json;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Elrarel.Web.UI.Elrarel.Drivers
{
	public partial class DriverLicenseEdit : Page
	{
		protected HtmlInputText DriverUserName;
		protected HtmlInputText DriverNationalCode;
		protected HtmlInputText dtpBirthDate;



		protected void Page_Load(object sender, EventArgs e)
		{

			if (CurrentUser.CurrentUserInfo.NationalId.IsNullOrEmptyOrWhiteSpace())
			{
				if (CurrentUser.CurrentUserInfo.BirthDate != null)
				{
					// BirthDate is stored as a string. It is parsed with the server culture and
					// shown back in that culture's short date format.
					DateTime BirthDate = DateTime.Parse(CurrentUser.CurrentUserInfo.BirthDate);
					dtpBirthDate.Value = BirthDate.ToShortDateString();
				}

				DriverUserName.Value = CurrentUser.CurrentUserInfo.UserName;
				DriverNationalCode.Value = CurrentUser.CurrentUserInfo.NationalCode;
			}


		}
	}
}
