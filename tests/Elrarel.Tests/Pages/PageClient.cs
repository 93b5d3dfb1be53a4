/*
 * Sends GET requests to the program at Url, either anonymously or with an
 * ".AspNet.ApplicationCookie" built for given claims. The cookie is made in a second AppDomain,
 * created once on first use. That domain's machineKey section is overwritten with the site's
 * Web.config values, so OWIN's TicketProtector there protects tickets with the site's keys. Claims
 * go in and the cookie comes out as plain data through SetData and GetData, so ApplicationCookie
 * must run SetData, DoCallBack(Protect) and GetData in that order.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Web.Configuration;
using Microsoft.Owin.Security;

namespace Elrarel.Tests.Pages
{
    /// <summary>Requests to the pages of the program that ProgramFixture serves, as an anonymous or a signed-in visitor.</summary>
    public static class PageClient
    {
        public const string Url = "http://127.0.0.1:8080";

        /// <summary>GETs a path without following redirects, signed in with the "ApplicationCookie" of these claims if any.</summary>
        public static HttpResponseMessage Get(string path, params Claim[] claims)
        {
            // Redirects are not followed, so callers see the redirect status and its Location
            // header. Cookies are handled only through the header added below, and the
            // three-minute timeout allows slow first responses.
            using (var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false }) { Timeout = TimeSpan.FromMinutes(3) })
            {
                var request = new HttpRequestMessage(HttpMethod.Get, Url + path);
                if (claims.Length > 0)
                    request.Headers.Add("Cookie", ".AspNet.ApplicationCookie=" + ApplicationCookie(claims));
                var response = client.SendAsync(request).Result;
                // Buffering the content before the client is disposed keeps the body readable
                // after the method returns.
                response.Content.LoadIntoBufferAsync().Wait();
                return response;
            }
        }

        /// <summary>
        /// The cookie Startup's cookie authentication ("ApplicationCookie") reads, made by the stand-in's TicketProtector with
        /// MachineKey under the site's Web.config machineKey (in an AppDomain of its own, so this process keeps its own keys).
        /// </summary>
        public static string ApplicationCookie(params Claim[] claims)
        {
            // Only each claim's type and value cross the domain boundary, as an array of string
            // pairs, which AppDomain data can carry.
            Cookies.Value.SetData("claims", claims.Select(c => new[] { c.Type, c.Value }).ToArray());
            Cookies.Value.DoCallBack(Protect);
            return (string)Cookies.Value.GetData("cookie");
        }

        private static readonly Lazy<AppDomain> Cookies = new Lazy<AppDomain>(() =>
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one parent directory per pass until it finds the directory holding start.sh.
            while (!File.Exists(Path.Combine(root, "start.sh")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            // The new domain reuses this domain's setup information, so it resolves the same
            // assemblies and configuration.
            var domain = AppDomain.CreateDomain("ApplicationCookie", null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData("webConfig", Path.Combine(root, "034_ElrarelWebUI", "src", "Elrarel.Web.UI", "Web.config"));
            // The site keys are applied only inside the new domain, so the test process keeps its
            // own machine key settings.
            domain.DoCallBack(UseSiteMachineKey);
            return domain;
        });

        private static void UseSiteMachineKey()
        {
            // The site's Web.config is opened as a mapped configuration file only to read its
            // machineKey section.
            var map = new ExeConfigurationFileMap { ExeConfigFilename = (string)AppDomain.CurrentDomain.GetData("webConfig") };
            var site = (MachineKeySection)ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).GetSection("system.web/machineKey");
            // Copying the site's keys and algorithms into the running domain's own section makes
            // later protection in this domain match the site.
            var own = (MachineKeySection)WebConfigurationManager.GetWebApplicationSection("system.web/machineKey");
            own.ValidationKey = site.ValidationKey;
            own.DecryptionKey = site.DecryptionKey;
            own.Validation = site.Validation;
            own.Decryption = site.Decryption;
        }

        private static void Protect()
        {
            var domain = AppDomain.CurrentDomain;
            var identity = new ClaimsIdentity(((string[][])domain.GetData("claims")).Select(c => new Claim(c[0], c[1])), "ApplicationCookie");
            var now = DateTimeOffset.UtcNow;
            // The ticket is issued now and expires 60 minutes later, so a cookie must be used
            // within that hour.
            var ticket = new AuthenticationTicket(identity, new AuthenticationProperties { IssuedUtc = now, ExpiresUtc = now.AddMinutes(60) });
            // TicketProtector is found by name in the OWIN security assembly and its static
            // Protect is called by reflection. The purpose string "ApplicationCookie" must match
            // the authentication type the site's cookie middleware reads.
            var protector = typeof(AuthenticationTicket).Assembly.GetType("Microsoft.Owin.Security.TicketProtector");
            domain.SetData("cookie", protector.GetMethod("Protect").Invoke(null, new object[] { ticket, "ApplicationCookie" }));
        }
    }
}
