/*
 * Tests the shared web layer. They cover reading the current user from the thread principal's
 * claims, the Customize setting, PaQueryableAttribute turning an action's result into a paged and
 * sorted GridMetadata, AttemptManager's per-action limit, the captcha image, and
 * CaptchaNeededAttribute's check against the session captcha. HttpContextCollection and
 * HttpContextTest keep tests that replace HttpContext.Current, Thread.CurrentPrincipal or the
 * configuration system from running in parallel, and undo those changes when each test is
 * disposed. Tests that read or write session state call NewSession first, so they work on a fresh
 * context of their own.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Web.SessionState;
using Elrarel.CaptchaGenerators;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share.Enums;
using Elrarel.Web.Share.Security;
using PA.Framework;
using Xunit;

namespace Elrarel.Tests.Share
{
    /// <summary>
    /// Under Mono, making an HttpContext swaps ConfigurationManager's settings for the web ones (Web.config of a hosted site),
    /// so appSettings read null afterwards: tests that make one run alone, and put the test App.config's settings back.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class HttpContextCollection
    {
        public const string Name = "HttpContext";

        /// <summary>
        /// Reads ConfigurationManager's private static configSystem field by reflection. Only when
        /// it holds the web HttpConfigurationSystem is it replaced with a new
        /// ClientConfigurationSystem, built through its non-public constructor, so appSettings come
        /// from the test config file again.
        /// </summary>
        public static void RestoreAppConfig()
        {
            var field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            // The null-conditional chain leaves the configuration alone when the field is not
            // found or is still unset; the check compares the type's name only.
            if (field?.GetValue(null)?.GetType().Name == "HttpConfigurationSystem")
                field.SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
        }
    }

    /// <summary>A test of the HttpContextCollection: puts the principal, HttpContext and app settings back after each test.</summary>
    [Collection(HttpContextCollection.Name)]
    public abstract class HttpContextTest : IDisposable
    {
        /// <summary>
        /// Captured when the test object is built, so Dispose can put back whatever principal was
        /// in place before the test replaced it.
        /// </summary>
        private readonly IPrincipal _principal = Thread.CurrentPrincipal;

        /// <summary>
        /// Restoring here as well covers settings left in their web form by anything that made an
        /// HttpContext before this test.
        /// </summary>
        protected HttpContextTest() => HttpContextCollection.RestoreAppConfig();

        /// <summary>
        /// The order matters. Login attempts outlive a session, so they are cleared here or the
        /// next test would start out refused, and the fresh session just before gives that call a
        /// current context. The context is then dropped, the principal restored, and the settings
        /// restored last, since NewSession itself made a context.
        /// </summary>
        public void Dispose()
        {
            NewSession();
            AttemptManager.ClearActionAttempts("Login");
            HttpContext.Current = null;
            Thread.CurrentPrincipal = _principal;
            HttpContextCollection.RestoreAppConfig();
        }

        /// <summary>A request of its own with an in-process session, as HttpContext.Current.</summary>
        protected static void NewSession()
        {
            // The request has an empty file name and query string, and the response writes into a
            // discarded StringWriter. The session container takes, in order: id "s", a 20-minute
            // timeout, new-session true, cookie mode, in-process mode and read-only false.
            var context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
        }
    }

    public class WebShareTests : HttpContextTest
    {

        /// <summary>
        /// The request gets its own HttpConfiguration because CreateResponse and GetConfiguration
        /// read formatters and services from the request's configuration.
        /// </summary>
        private static HttpRequestMessage Request(string uri)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, uri);
            request.SetConfiguration(new HttpConfiguration());
            return request;
        }

        [Fact]
        public void CurrentUserIsReadFromThePrincipalsClaims()
        {
            // A ClaimsIdentity with no authentication type counts as unauthenticated, even if it
            // has claims.
            Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity());
            Assert.False(CurrentUser.IsAuthenticated);

            // Passing "Bearer" as the authentication type makes the identity authenticated. The
            // claims hold strings, and the asserts below show UserId and SecurityGroupId read back
            // as numbers ("15" gives 15).
            Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.Name, "0012345678"), new Claim(UserInfo.UserIdClaim, "15"),
                new Claim(UserInfo.SecurityGroupIdClaim, "7"), new Claim(UserInfo.NationalCodeClaim, "0012345678")
            }, "Bearer"));
            var user = CurrentUser.CurrentUserInfo;
            Assert.True(CurrentUser.IsAuthenticated);
            Assert.Equal("0012345678", user.UserName);
            Assert.Equal(15, user.UserId);
            Assert.Equal(7, user.SecurityGroupId);
            Assert.Equal("0012345678", user.NationalCode);
        }

        [Fact]
        public void CustomizeComesFromTheAppSetting()
        {
            Assert.Equal(CustomizeEnums.Fennodex, SystemSettings.Customize);
        }

        /// <summary>
        /// A minimal element type for the grid, sorted by Name through the query string.
        /// </summary>
        private class Row { public int Id { get; set; } public string Name { get; set; } }

        /// <summary>
        /// Builds an executed-action context around a 200 response carrying value for the given
        /// query string, with no exception. It runs PaQueryableAttribute.OnActionExecuted on that
        /// context and reads back the GridMetadata the filter put in place of the original content.
        /// </summary>
        private static GridMetadata Grid(string query, object value)
        {
            var request = Request("http://localhost/Rows" + query);
            var context = new HttpActionExecutedContext(new HttpActionContext { ControllerContext = new HttpControllerContext { Request = request } }, null)
            {
                Response = request.CreateResponse(System.Net.HttpStatusCode.OK, value)
            };
            new PaQueryableAttribute().OnActionExecuted(context);
            return (GridMetadata)((ObjectContent)context.Response.Content).Value;
        }

        [Fact]
        public void PaQueryablePagesAndSortsByTheQueryString()
        {
            // The names B, E, A, D, C get Ids 5, 4, 3, 2, 1 in that order.
            var rows = new[] { "B", "E", "A", "D", "C" }.Select((p, i) => new Row { Id = 5 - i, Name = p }).ToList();

            // Sorting by Name descending gives E, D, C, B, A. Page 2 of size 2 skips E and D and
            // yields C and B, while total still counts all 5 rows.
            var grid = Grid("?page=2&rows=2&sort=Name&order=desc", rows);
            Assert.Equal(5, grid.total);
            Assert.Equal(new[] { "C", "B" }, grid.rows.Cast<Row>().Select(p => p.Name));

            // The value may also be a ServiceResult wrapping a queryable. With no sort in the
            // query, its own OrderBy by Name holds, so page 1 of size 2 is A and B.
            grid = Grid("?page=1&rows=2", ServiceResult.GetSuccessful(null, rows.AsQueryable().OrderBy(p => p.Name)));
            Assert.Equal(new[] { "A", "B" }, grid.rows.Cast<Row>().Select(p => p.Name));
        }

        [Fact]
        public void AttemptManagerAllowsFiveAttemptsAndRefusesTheSixth()
        {
            NewSession();
            // Each of the five checks passes before its attempt is recorded, so the sixth check
            // sees five attempts and refuses.
            for (var i = 0; i < 5; i++)
            {
                Assert.True(AttemptManager.IsAllow("Login").IsSuccessful);
                AttemptManager.AddActionAttempt("Login");
            }
            Assert.False(AttemptManager.IsAllow("Login").IsSuccessful);
            // Attempts are counted per action name, so another name is still allowed.
            Assert.True(AttemptManager.IsAllow("Other").IsSuccessful);
            // A new session does not reset the count; only ClearActionAttempts does.
            NewSession();
            Assert.False(AttemptManager.IsAllow("Login").IsSuccessful);

            AttemptManager.ClearActionAttempts("Login");
            Assert.True(AttemptManager.IsAllow("Login").IsSuccessful);
        }

        [Fact]
        public void PersianNumbersCaptchaIsAPngOfAFiveDigitNumber()
        {
            // The image bytes come back as the return value and the number as an out string. The
            // number must parse to five digits, and the bytes must decode as a 500x60 PNG.
            var png = PersianNumbersCaptcha.PersianNumberStringCaptchaImage(out var number);

            Assert.InRange(int.Parse(number), 10000, 99999);
            using (var image = new Bitmap(new MemoryStream(png)))
            {
                Assert.Equal(new Size(500, 60), image.Size);
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, image.RawFormat);
            }
        }

        /// <summary>
        /// The form whose Captcha property the attribute compares with the session value.
        /// </summary>
        private class LoginForm { public string Captcha { get; set; } }

        /// <summary>
        /// Gives the descriptor a real action method; its body never runs.
        /// </summary>
        private class LoginController : ApiController
        {
            public ServiceResult Login(LoginForm form) => null;
        }

        [Fact]
        public void CaptchaNeededRefusesAWrongCaptcha()
        {
            // The expected captcha is set on this test's own fresh context.
            NewSession();
            SessionManager.Captcha = "12345";
            var request = Request("http://localhost/Login");
            var config = request.GetConfiguration();
            var descriptor = new ReflectedHttpActionDescriptor(new HttpControllerDescriptor(config, "Login", typeof(LoginController)), typeof(LoginController).GetMethod("Login"));
            // Builds a new action context around the same request and descriptor, sets the "form"
            // argument to a form with the given captcha, and runs the attribute before the action.
            // A refusal shows as a Response set on the context; a match leaves Response null, so
            // the action would proceed.
            HttpActionContext Context(string captcha)
            {
                var context = new HttpActionContext(new HttpControllerContext { Request = request, Configuration = config }, descriptor);
                context.ActionArguments["form"] = new LoginForm { Captcha = captcha };
                new CaptchaNeededAttribute().OnActionExecuting(context);
                return context;
            }

            // A wrong captcha yields a ServiceResult in the response body with IsSuccessful false
            // and the attribute's WrongCaptchaMessage.
            var refused = (ServiceResult)((ObjectContent)Context("54321").Response.Content).Value;
            Assert.False(refused.IsSuccessful);
            Assert.Equal(CaptchaNeededAttribute.WrongCaptchaMessage, refused.Message);
            Assert.Null(Context("12345").Response);
        }
    }
}
