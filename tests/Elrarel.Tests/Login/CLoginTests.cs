/*
 * Tests CLogin and LoginController. The ticket CLogin issues must be a JWT that a standard handler
 * validates with the configured issuer, audience and key, and CurrentUser must read its claims
 * back. The captcha check and the attempt check must each refuse a login before the database is
 * used. The captcha tests start from a fresh session from NewSession, with SessionManager.Captcha
 * holding the answer the session expects.
 */
using System;
using System.Configuration;
using System.Linq;
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Http;
using Elrarel.Web.Controllers;
using Elrarel.Web.Controllers.Model;
using Elrarel.Tests.Share;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share.Security;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace Elrarel.Tests.Login
{
    public class CLoginTests : HttpContextTest
    {

        [Fact]
        public void TicketIsAJwtThatStartupValidatesAndCurrentUserReads()
        {
            var user = new UserInfo
            {
                UserId = 15, UserName = "0012345678", SecurityGroupId = 7, PersonalityGroupId = 1, OfficeUsername = "office1",
                NationalCode = "0012345678", BirthDate = "1360/01/02", CellPhone = "09120000000"
            };
            var ticket = CLogin.createTicket(user);

            // The parameters 034 Startup.cs gives ElrarelJwtCustomJwtSecurityTokenHandler (whose Tokens check needs the database).
            var parameters = new TokenValidationParameters
            {
                ValidateIssuer = true, ValidateAudience = true, ValidateIssuerSigningKey = true,
                ValidIssuer = ConfigurationManager.AppSettings["ValidIssuer"],
                ValidAudience = ConfigurationManager.AppSettings["ValidAudience"],
                IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["AudienceSecret"])),
                ValidateLifetime = true, ValidateTokenReplay = true, ClockSkew = TimeSpan.Zero
            };
            // ValidateToken throws if the signature, issuer, audience or lifetime check fails, so
            // reaching the next line already proves validity. With ClockSkew zero, the token stops
            // being valid exactly at ValidTo.
            var principal = new JwtSecurityTokenHandler().ValidateToken(ticket.Token, parameters, out var token);
            // The span from ValidFrom to ValidTo must equal CLogin.TokenLifetimeMinutes exactly.
            Assert.Equal(TimeSpan.FromMinutes(CLogin.TokenLifetimeMinutes), token.ValidTo - token.ValidFrom);
            // The ticket reports its expiry in local time, so the token's UTC ValidTo is converted
            // before comparing.
            Assert.Equal(token.ValidTo.ToLocalTime(), ticket.expires);

            // The validated principal is installed on the thread so that
            // CurrentUser.CurrentUserInfo, read next, sees the claims from the token.
            Thread.CurrentPrincipal = principal;
            var current = CurrentUser.CurrentUserInfo;
            // The security group id 7 must travel as a role claim.
            Assert.True(principal.IsInRole("7"));
            // NationalId comes back null because the user was built without one. Every other field
            // must come back exactly as it was put in.
            Assert.Equal(new object[] { 15, "0012345678", 7, 1, "office1", null, "0012345678", "1360/01/02", "09120000000" },
                new object[] { current.UserId, current.UserName, current.SecurityGroupId, current.PersonalityGroupId, current.OfficeUsername,
                    current.NationalId, current.NationalCode, current.BirthDate, current.CellPhone });
        }

        [Fact]
        public void LoginWithoutTheSessionsCaptchaIsRefusedBeforeTheDatabase()
        {
            NewSession();
            SessionManager.Captcha = "12345";
            // The captcha argument is null while the session expects "12345". With no database
            // available, the wrong-captcha message shows that the refusal came before any lookup.
            var result = CLogin.LoginC(null, "0012345678", "secret", new HttpRequestMessage(), "JWT").Result;

            Assert.False(result.IsSuccessful);
            Assert.Equal(CaptchaNeededAttribute.WrongCaptchaMessage, result.Message);
        }

        [Fact]
        public void LoginWithTheNumberOfTheSessionsCaptchaImagePassesTheCaptchaCheck()
        {
            NewSession();
            var controller = new LoginController { Request = new HttpRequestMessage() };
            controller.Request.SetConfiguration(new HttpConfiguration());
            // Captcha() stores a new answer in the session and returns it as an image. The four
            // bytes checked next are the start of the PNG signature.
            var image = controller.Captcha().Result;
            Assert.Equal("image/png", image.Content.Headers.ContentType.MediaType);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, image.Content.ReadAsByteArrayAsync().Result.Take(4));

            var login = new LoginWithCaptchaModel { Captcha = SessionManager.Captcha, UserName = "0012345678", Password = "secret" };
            // The login carries the session's own answer, so it passes the captcha check and fails
            // later. A message other than the wrong-captcha one proves which check refused it.
            var passed = controller.JwtLoginC(login).Result;
            Assert.False(passed.IsSuccessful); // no database here
            Assert.NotEqual(CaptchaNeededAttribute.WrongCaptchaMessage, passed.Message);
            // the failed login gave the session a new captcha: the number of the old image no longer passes
            Assert.Equal(CaptchaNeededAttribute.WrongCaptchaMessage, controller.JwtLoginC(login).Result.Message);
        }

        [Fact]
        public void LoginPastTheAllowedAttemptsIsRefusedBeforeTheDatabase()
        {
            NewSession();
            SessionManager.Captcha = "12345";
            // Five logins carrying "54321" against the session's "12345" use up attempts that
            // AttemptManager counts for "Login".
            for (var i = 0; i < 5; i++)
                CLogin.LoginC("54321", "0012345678", "secret", new HttpRequestMessage(), "JWT").Wait();

            // Login takes no captcha, so the refusal here can only come from the attempt limit.
            // Its message must equal AttemptManager's own for "Login", and it must not be flagged
            // as an unhandled error.
            var result = CLogin.Login("0012345678", "secret", new HttpRequestMessage(), "JWT").Result;
            Assert.False(result.IsSuccessful);
            Assert.Equal(AttemptManager.IsAllow("Login").Message, result.Message);
            Assert.False(result.UnhandledError);
        }
    }
}
