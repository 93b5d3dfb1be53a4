// Stand-in for Microsoft.Owin.Security.Cookies (CookieAuthenticationOptions, CookieSecureOption,
// the cookie middleware and Owin's UseCookieAuthentication), package not served here.
// Reads the protected ticket cookie on each request, writes it for IAuthenticationManager.SignIn of
// this type, clears it for SignOut, and renews it half-way through its life when SlidingExpiration.
using System;
using Microsoft.Owin;
using Microsoft.Owin.Infrastructure;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Cookies;

namespace Microsoft.Owin.Security.Cookies
{
    public enum CookieSecureOption
    {
        /// <summary>Secure when the request came over HTTPS.</summary>
        SameAsRequest = 0,
        Never = 1,
        Always = 2
    }

    /// <summary>
    /// Unlike Katana's options, these have no LoginPath, LogoutPath, Provider, TicketDataFormat or
    /// SessionStore, and the clock is the UtcNow delegate rather than a SystemClock. So nothing in
    /// this middleware turns a 401 into a redirect to a login page, as Katana's does in Active mode
    /// when LoginPath is set.
    /// </summary>
    public class CookieAuthenticationOptions : AuthenticationOptions
    {
        public const string DefaultAuthenticationType = "Cookies";
        public const string CookiePrefix = ".AspNet.";

        public CookieAuthenticationOptions()
            : base(DefaultAuthenticationType)
        {
            CookieHttpOnly = true;
            CookieSecure = CookieSecureOption.SameAsRequest;
            SlidingExpiration = true;
            ExpireTimeSpan = TimeSpan.FromDays(14);
            CookieManager = new ChunkingCookieManager();
        }

        /// <summary>Defaults to ".AspNet." + AuthenticationType.</summary>
        public string CookieName { get; set; }
        /// <summary>Defaults to the application's virtual path.</summary>
        public string CookiePath { get; set; }
        public string CookieDomain { get; set; }
        public bool CookieHttpOnly { get; set; }
        public CookieSecureOption CookieSecure { get; set; }
        public SameSiteMode? CookieSameSite { get; set; }
        public bool SlidingExpiration { get; set; }
        public TimeSpan ExpireTimeSpan { get; set; }
        public ICookieManager CookieManager { get; set; }

        /// <summary>For tests: the clock the middleware reads.</summary>
        public Func<DateTimeOffset> UtcNow { get; set; } = () => DateTimeOffset.UtcNow;
    }

    internal sealed class CookieAuthenticationMiddleware : AuthenticationMiddleware
    {
        private const string RenewKey = "Elrarel.Stubs.Owin.Cookies.Renew:";

        public CookieAuthenticationMiddleware(CookieAuthenticationOptions options)
            : base(options)
        {
            if (string.IsNullOrEmpty(options.CookieName))
                options.CookieName = CookieAuthenticationOptions.CookiePrefix + options.AuthenticationType;
            if (options.CookieManager == null)
                options.CookieManager = new ChunkingCookieManager();
        }

        private CookieAuthenticationOptions CookieOptions => (CookieAuthenticationOptions)Options;

        protected internal override AuthenticationTicket AuthenticateCore(IOwinContext context)
        {
            var options = CookieOptions;
            string text;
            try
            {
                text = options.CookieManager.GetRequestCookie(context, options.CookieName);
            }
            catch (FormatException)
            {
                return null;
            }
            var ticket = TicketProtector.Unprotect(text, options.AuthenticationType);
            if (ticket?.Identity == null)
                return null;

            var now = options.UtcNow();
            var issued = ticket.Properties.IssuedUtc;
            var expires = ticket.Properties.ExpiresUtc;
            if (expires.HasValue && expires.Value < now)
                return null;

            if (options.SlidingExpiration && issued.HasValue && expires.HasValue && ticket.Properties.AllowRefresh != false)
            {
                var elapsed = now - issued.Value;
                var remaining = expires.Value - now;
                if (remaining < elapsed)
                    context.Set(RenewKey + options.AuthenticationType, ticket);
            }
            return ticket;
        }

        protected internal override void ApplyResponse(IOwinContext context)
        {
            var options = CookieOptions;
            var manager = (AuthenticationManager)context.Authentication;
            var grant = manager.LookupSignIn(options.AuthenticationType);
            if (grant != null)
            {
                var properties = grant.Properties;
                var now = options.UtcNow();
                // a fresh copy per type, so that one SignIn call for several types gets its own times each
                var ticketProperties = new AuthenticationProperties(new System.Collections.Generic.Dictionary<string, string>(properties.Dictionary));
                if (!ticketProperties.IssuedUtc.HasValue)
                    ticketProperties.IssuedUtc = now;
                if (!ticketProperties.ExpiresUtc.HasValue)
                    ticketProperties.ExpiresUtc = ticketProperties.IssuedUtc.Value.Add(options.ExpireTimeSpan);
                WriteCookie(context, new AuthenticationTicket(grant.Identity, ticketProperties));
                return;
            }

            if (manager.LookupSignOut(options.AuthenticationType))
            {
                options.CookieManager.DeleteCookie(context, options.CookieName, BuildCookieOptions(context));
                return;
            }

            var renew = context.Get<AuthenticationTicket>(RenewKey + options.AuthenticationType);
            if (renew != null)
            {
                var now = options.UtcNow();
                var properties = new AuthenticationProperties(new System.Collections.Generic.Dictionary<string, string>(renew.Properties.Dictionary))
                {
                    IssuedUtc = now,
                    ExpiresUtc = now.Add(options.ExpireTimeSpan)
                };
                WriteCookie(context, new AuthenticationTicket(renew.Identity, properties));
            }
        }

        private void WriteCookie(IOwinContext context, AuthenticationTicket ticket)
        {
            var options = CookieOptions;
            var cookieOptions = BuildCookieOptions(context);
            if (ticket.Properties.IsPersistent && ticket.Properties.ExpiresUtc.HasValue)
                cookieOptions.Expires = ticket.Properties.ExpiresUtc.Value.UtcDateTime;
            options.CookieManager.AppendResponseCookie(context, options.CookieName, TicketProtector.Protect(ticket, options.AuthenticationType), cookieOptions);
        }

        private CookieOptions BuildCookieOptions(IOwinContext context)
        {
            var options = CookieOptions;
            var path = options.CookiePath;
            if (string.IsNullOrEmpty(path))
                path = context.Request.PathBase.Length > 0 ? context.Request.PathBase : "/";
            return new CookieOptions
            {
                Domain = options.CookieDomain,
                Path = path,
                HttpOnly = options.CookieHttpOnly,
                SameSite = options.CookieSameSite,
                Secure = options.CookieSecure == CookieSecureOption.Always
                         || (options.CookieSecure == CookieSecureOption.SameAsRequest && context.Request.IsSecure)
            };
        }
    }
}

namespace Owin
{
    public static class CookieAuthenticationExtensions
    {
        public static IAppBuilder UseCookieAuthentication(this IAppBuilder app, CookieAuthenticationOptions options)
        {
            if (app == null) throw new ArgumentNullException(nameof(app));
            if (options == null) throw new ArgumentNullException(nameof(options));
            return app.Use(new CookieAuthenticationMiddleware(options));
        }
    }
}
