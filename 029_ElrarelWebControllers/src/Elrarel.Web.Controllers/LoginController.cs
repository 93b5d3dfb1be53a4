/*
 * Lets anonymous callers sign in, sign out and get captcha images, passing each request to CLogin.
 * Each login action differs only in the scheme string it passes: "JWT" for the Jwt* actions or
 * "ApplicationCookie" for the Owin* actions. Actions ending in C also forward a captcha value, and
 * the Office variants also forward a referred user name. Every login action except
 * RequestJwtTokenC calls CLogin.ResetCaptcha after an unsuccessful result, so the client must
 * fetch a new image from Captcha before trying again.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Customize.Zenritor.Services;
using Elrarel.Share;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.Controllers
{
    /// <summary>
    /// No action here carries its own [Authorize], so every action, including the logouts and
    /// UserInfo, can be called without signing in.
    /// </summary>
    [AllowAnonymous]
    [ShowInSwagger(tag: "Developers")]
    public class LoginController : ApiController
    {
        [HttpGet]
        public async Task<bool> IsAuthenticated()
        {

            // Because anonymous access is allowed, a caller who is not signed in gets false here
            // rather than a 401 response.
            return User.Identity.IsAuthenticated;
        }


        /// <summary>A new captcha for the session: its number is kept in the session, its image (PNG) returned.</summary>
        [HttpGet]
        public async Task<HttpResponseMessage> Captcha()
        {
            var image = await CLogin.ResetCaptcha();
            // When ResetCaptcha returns no image, the client gets a bare 500 response with no
            // body.
            if (image == null)
                return Request.CreateResponse(HttpStatusCode.InternalServerError);
            var response = new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(image) };
            // ByteArrayContent sets no content type of its own, so it is set here so that clients
            // treat the bytes as a PNG image.
            response.Content.Headers.ContentType = new MediaTypeHeaderValue("image/png");
            return response;
        }

        /// <summary> DoLogin With JWT.</summary>
        [HttpPost]
        public async Task<ServiceResult> JwtLogin([FromBody] LoginModel param)
        {
            // The "JWT" string picks the token scheme; the Owin actions pass "ApplicationCookie"
            // to the same CLogin methods.
            var result = await CLogin.Login(param.UserName, param.Password, this.Request, "JWT");
            if (!result.IsSuccessful)
                await CLogin.ResetCaptcha();
            return result;
        }


        [CaptchaNeeded]
        [HttpPost]
        public async Task<ServiceResult> JwtLoginC([FromBody] LoginWithCaptchaModel param)
        {

            // The captcha value from the body goes to LoginC together with the credentials, so
            // CLogin.LoginC can check it.
            var result = await CLogin.LoginC(param.Captcha, param.UserName, param.Password, this.Request, "JWT");
            if (!result.IsSuccessful)
                await CLogin.ResetCaptcha();
            return result;
        }

        [CaptchaNeeded]
        [HttpPost]
        public async Task<object> RequestJwtTokenC([FromBody] RequestTokenModel context)
        => await CLogin.Login(context.UserName, context.Password, this.Request, "JWT");


        [HttpPost]
        public async Task<ServiceResult> JwtLoginOffice([FromBody] LoginOfficeModel param)
        {

            // ReferredUsername is passed as the last argument, after the scheme string.
            var result = await CLogin.LoginOffice(param.UserName, param.Password, this.Request, "JWT", param.ReferredUsername);
            if (!result.IsSuccessful)
                await CLogin.ResetCaptcha();
            return result;
        }


        [CaptchaNeeded]
        [HttpPost]
        public async Task<ServiceResult> JwtLoginOfficeC([FromBody] LoginOfficeWithCaptchaModel param)
        {
            var result = await CLogin.LoginOfficeC(param.Captcha, param.UserName, param.Password, this.Request, "JWT", param.ReferredUsername);
            if (!result.IsSuccessful)
                await CLogin.ResetCaptcha();
            return result;
        }



        [HttpPost]
        public void JwtLogout()
        {
            // Logout is keyed only by the user id taken from CurrentUser; the request has no body.
            CLogin.JwtLogout(CurrentUser.CurrentUserInfo.UserId);
        }

        /// <summary> DoLogin With Owin.</summary>
        [HttpPost]
        public async Task<ServiceResult> OwinLogin([FromBody] LoginModel param)
        {

            // "ApplicationCookie" is the same scheme name that OwinLogout later signs out of.
            var result = await CLogin.Login(param.UserName, param.Password, this.Request, "ApplicationCookie");
            if (!result.IsSuccessful)
                await CLogin.ResetCaptcha();
            return result;
        }

        [CaptchaNeeded]
        [HttpPost]
        public async Task<ServiceResult> OwinLoginC([FromBody] LoginWithCaptchaModel param)
        {

            var result = await CLogin.LoginC(param.Captcha, param.UserName, param.Password, this.Request, "ApplicationCookie");
            if (!result.IsSuccessful)
                await CLogin.ResetCaptcha();
            return result;
        }

        [HttpPost]
        public async Task<ServiceResult> OwinLoginOffice([FromBody] LoginOfficeModel param)
        {
            var result = await CLogin.LoginOffice(param.UserName, param.Password, this.Request, "ApplicationCookie", param.ReferredUsername);
            if (!result.IsSuccessful)
                await CLogin.ResetCaptcha();
            return result;
        }


        [CaptchaNeeded]
        [HttpPost]
        public async Task<ServiceResult> OwinLoginOfficeC([FromBody] LoginOfficeWithCaptchaModel param)
        {
            var result = await CLogin.LoginOfficeC(param.Captcha, param.UserName, param.Password, this.Request, "ApplicationCookie", param.ReferredUsername);
            if (!result.IsSuccessful)
                await CLogin.ResetCaptcha();
            return result;
        }

        [HttpGet]
        public string OwinLogout()
        {
            var ctx = this.Request.GetOwinContext();
            var authenticationManager = ctx.Authentication;
            // Signing out goes through the OWIN authentication manager for the "ApplicationCookie"
            // scheme only.
            authenticationManager.SignOut("ApplicationCookie");

            if (SystemSettings.DbSettingItems.SSO_Enabled)
            {
                // Only the Zenritor customization has its own SSO logout URL; any other value
                // falls through to the default path.
                switch (SystemSettings.Customize)
                {
                    case Share.Enums.CustomizeEnums.Zenritor: return ZenritorAccountService.SsoLogOut();
                }
            }
            // The caller gets back the path to send the browser to, not a redirect response.
            return "/Login.aspx";
        }

        [HttpGet]
        public async Task<object> UserInfo() => CurrentUser.CurrentUserInfo;



    }
}
