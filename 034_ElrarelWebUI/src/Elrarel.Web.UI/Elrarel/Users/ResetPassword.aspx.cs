/*
 * On every load, sets the public CaptchaIsAllowed flag from whether
 * AttemptManager.IsAllow("CaptchaValidation") succeeds; the flag starts as true.
 */
using System;
using System.Web.UI;
using Elrarel.Share;
using Elrarel.Web.Share;

namespace Elrarel.Web.UI.Elrarel.Users
{
    public class ResetPassword : Page
    {

        public bool CaptchaIsAllowed = true;
        protected void Page_Load(object sender, EventArgs e)
        {
            CaptchaIsAllowed = AttemptManager.IsAllow("CaptchaValidation").IsSuccessful;

        }
    }
}
