/*
 * Builds the OWIN pipeline at startup: two reverse-proxy rules, JWT bearer and cookie
 * authentication, then a Hangfire dashboard and job server. Each proxy rule rewrites a request's
 * target URI when its address contains a marker segment; only the second rule is flagged as
 * requiring authentication. JWT issuer, audience and key come from appSettings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Text;
using System.Web;
using Elrarel.Web.UI.App_Start;
using Elrarel.Web.UI.Component;
using Hangfire;
using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Cookies;
using Microsoft.Owin.Infrastructure;
using Microsoft.Owin.Security.Jwt;
using Owin;

using System.Net.Http;
using System.Net;
using ReverseProxyMiddleware;
using System.Security.Claims;

namespace Elrarel.Web.UI
{
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            app.UseProxy(new List<ProxyRule>()
            {
                new ProxyRule()
                {
                    Matcher = uri => uri.AbsoluteUri.Contains("/Proxy110-8090/"),
                    Modifier = (req, user) =>
                    {
                        // Everything after the marker, path and query, is appended to the
                        // configured base address, so "/Proxy110-8090/api/x?y=1" forwards to that
                        // address plus "api/x?y=1". If the regex finds no match, the URI is left
                        // unchanged.
                        var rg = System.Text.RegularExpressions.Regex.Match(req.RequestUri.PathAndQuery, "/Proxy110-8090/(.+)");
                        if (rg.Success)
                        {
                            var url = rg.Groups[1].Value;
                            var nUri = new Uri(ConfigurationManager.AppSettings["Proxy110_8090_Address"] + url);
                            req.RequestUri = nUri;
                        }
                    },
                    RequiresAuthentication = false
                },
                new ProxyRule()
                {
                    Matcher = uri => uri.AbsoluteUri.Contains("/Proxy/"),
                    Modifier = (req, user) =>
                    {
                        var rg = System.Text.RegularExpressions.Regex.Match(req.RequestUri.PathAndQuery, "/Proxy/(.+)");
                        
                        if (rg.Success)
                        {
                            var url = rg.Groups[1].Value;
                            var urlArray= url.Split('/');

                            // With fewer than five slash-separated segments, the URI stays as it
                            // was.
                            if (urlArray.Length >= 5)
                            {

                                var urlHead = urlArray[2] == "80" ? "http://" : "https://";
                                urlHead +=  urlArray[3] + ":" + urlArray[4] + "/" + String.Join("/", urlArray.Skip(5).ToArray());
                                var nUri = new Uri(urlHead);
                                req.RequestUri = nUri;
                            }
                                

                        }
                    },
                    RequiresAuthentication = true
                }

            });

            var issuer = ConfigurationManager.AppSettings["ValidIssuer"];
            var audience = ConfigurationManager.AppSettings["ValidAudience"];
            var key = ConfigurationManager.AppSettings["AudienceSecret"];

            // In passive mode this handler only runs when the "JWT" type is requested. Tokens must
            // match the configured issuer, audience and symmetric key, be unexpired with no clock
            // skew, and pass replay checks.
            var options = new JwtBearerAuthenticationOptions
            {
                AuthenticationType = "JWT",
                AuthenticationMode = AuthenticationMode.Passive,
                TokenHandler = new ElrarelJwtCustomJwtSecurityTokenHandler(),
                TokenValidationParameters = new TokenValidationParameters
                {
                    ValidateIssuer = true,
                    ValidateAudience = true,
                    ValidateIssuerSigningKey = true,
                    ValidIssuer = issuer,
                    ValidAudience = audience,
                    IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(key)),
                    ValidateLifetime = true,
                    ValidateTokenReplay = true,
                    ClockSkew = TimeSpan.Zero
                }
            };
            app.UseJwtBearerAuthentication(options);

            // Because expiration slides, the session lasts 60 minutes from recent activity. The
            // cookie is HTTPS-only, hidden from scripts, and withheld on cross-site requests.
            app.UseCookieAuthentication(new CookieAuthenticationOptions
            {
                AuthenticationType = "ApplicationCookie",
                SlidingExpiration = true,
                CookieSecure = CookieSecureOption.Always,
                CookieHttpOnly = true,
                CookieSameSite = Microsoft.Owin.SameSiteMode.Strict,
                ExpireTimeSpan = TimeSpan.FromMinutes(60),
                CookieManager = new ChunkingCookieManager() { ThrowForPartialCookies = false }
            });
            // Hangfire storage is set to SQL Server through the "Logs" connection before the
            // dashboard and server use it.
            GlobalConfiguration.Configuration.UseSqlServerStorage("Logs");
            app.UseHangfireDashboard("/dashservices", new DashboardOptions()
            {
                Authorization = new[] { new HangfireAuthorizationFilter() },

            });
            // Starts processing Hangfire background jobs inside this web application.
            app.UseHangfireServer();
        }
    }
}
