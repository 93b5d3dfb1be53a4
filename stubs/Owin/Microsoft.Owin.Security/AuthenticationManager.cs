// Stand-in for Microsoft.Owin.Security's IAuthenticationManager, AuthenticationProperties,
// AuthenticationTicket, AuthenticateResult, AuthenticationMode and AuthenticationOptions
// (packages Microsoft.Owin / Microsoft.Owin.Security, not served here).
// SignIn/SignOut only record what the request asked for; the cookie middleware writes or clears
// its cookie when the response goes out (OwinContext.ApplyResponse, run by the module).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.Owin;

namespace Microsoft.Owin.Security
{
    public enum AuthenticationMode
    {
        /// <summary>Authenticates every request and sets the request's user.</summary>
        Active = 0,
        /// <summary>Authenticates only when asked (AuthenticateAsync, e.g. Web API's HostAuthenticationFilter).</summary>
        Passive = 1
    }

    public abstract class AuthenticationOptions
    {
        protected AuthenticationOptions(string authenticationType)
        {
            AuthenticationType = authenticationType;
            AuthenticationMode = AuthenticationMode.Active;
        }

        public string AuthenticationType { get; set; }
        public AuthenticationMode AuthenticationMode { get; set; }
    }

    public class AuthenticationProperties
    {
        private const string IssuedUtcKey = ".issued";
        private const string ExpiresUtcKey = ".expires";
        private const string IsPersistentKey = ".persistent";
        private const string RedirectUriKey = ".redirect";
        private const string RefreshKey = ".refresh";

        public AuthenticationProperties()
            : this(null)
        {
        }

        public AuthenticationProperties(IDictionary<string, string> dictionary)
        {
            Dictionary = dictionary ?? new Dictionary<string, string>(StringComparer.Ordinal);
        }

        public IDictionary<string, string> Dictionary { get; }

        public bool IsPersistent
        {
            get => Dictionary.ContainsKey(IsPersistentKey);
            set
            {
                if (value) Dictionary[IsPersistentKey] = "";
                else Dictionary.Remove(IsPersistentKey);
            }
        }

        public string RedirectUri
        {
            get => Dictionary.TryGetValue(RedirectUriKey, out var v) ? v : null;
            set => Set(RedirectUriKey, value);
        }

        public DateTimeOffset? IssuedUtc
        {
            get => GetDate(IssuedUtcKey);
            set => SetDate(IssuedUtcKey, value);
        }

        public DateTimeOffset? ExpiresUtc
        {
            get => GetDate(ExpiresUtcKey);
            set => SetDate(ExpiresUtcKey, value);
        }

        public bool? AllowRefresh
        {
            get => Dictionary.TryGetValue(RefreshKey, out var v) && bool.TryParse(v, out var b) ? b : (bool?)null;
            set => Set(RefreshKey, value?.ToString(CultureInfo.InvariantCulture));
        }

        private void Set(string key, string value)
        {
            if (value == null) Dictionary.Remove(key);
            else Dictionary[key] = value;
        }

        private DateTimeOffset? GetDate(string key)
        {
            if (Dictionary.TryGetValue(key, out var v)
                && DateTimeOffset.TryParseExact(v, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var d))
                return d;
            return null;
        }

        /// <summary>
        /// Dates are stored as UTC round-trip "o" text, which keeps fractions of a second, and
        /// GetDate parses only that form. Katana stores them as "r" (RFC 1123) text, to whole
        /// seconds.
        /// </summary>
        private void SetDate(string key, DateTimeOffset? value)
            => Set(key, value?.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture));
    }

    public class AuthenticationTicket
    {
        public AuthenticationTicket(ClaimsIdentity identity, AuthenticationProperties properties)
        {
            Identity = identity;
            Properties = properties ?? new AuthenticationProperties();
        }

        public ClaimsIdentity Identity { get; }
        public AuthenticationProperties Properties { get; }
    }

    public class AuthenticateResult
    {
        public AuthenticateResult(ClaimsIdentity identity, AuthenticationProperties properties)
        {
            Identity = identity;
            Properties = properties ?? new AuthenticationProperties();
        }

        public ClaimsIdentity Identity { get; }
        public AuthenticationProperties Properties { get; }
    }

    public interface IAuthenticationManager
    {
        /// <summary>The request's user (HttpContext.User).</summary>
        ClaimsPrincipal User { get; set; }

        /// <summary>Runs the authentication middleware of that type (once per request) and returns its result, or null.</summary>
        Task<AuthenticateResult> AuthenticateAsync(string authenticationType);

        void SignIn(AuthenticationProperties properties, params ClaimsIdentity[] identities);
        void SignIn(params ClaimsIdentity[] identities);
        void SignOut(AuthenticationProperties properties, params string[] authenticationTypes);
        void SignOut(params string[] authenticationTypes);
    }

    internal sealed class AuthenticationGrant
    {
        public AuthenticationGrant(ClaimsIdentity identity, AuthenticationProperties properties)
        {
            Identity = identity;
            Properties = properties;
        }

        public ClaimsIdentity Identity { get; }
        public AuthenticationProperties Properties { get; }
    }

    internal sealed class AuthenticationManager : IAuthenticationManager
    {
        private readonly OwinContext _context;
        private readonly List<AuthenticationGrant> _grants = new List<AuthenticationGrant>();
        private string[] _revokedTypes;

        public AuthenticationManager(OwinContext context)
        {
            _context = context;
        }

        public ClaimsPrincipal User
        {
            get
            {
                var user = _context.Request.User;
                return user == null ? null : user as ClaimsPrincipal ?? new ClaimsPrincipal(user);
            }
            set => _context.Request.User = value;
        }

        public Task<AuthenticateResult> AuthenticateAsync(string authenticationType)
        {
            var middleware = _context.AuthenticationMiddlewares.FirstOrDefault(m => string.Equals(m.Options.AuthenticationType, authenticationType, StringComparison.Ordinal));
            if (middleware == null)
                return Task.FromResult<AuthenticateResult>(null);
            var ticket = _context.Authenticate(middleware);
            return Task.FromResult(ticket?.Identity == null ? null : new AuthenticateResult(ticket.Identity, ticket.Properties));
        }

        public void SignIn(params ClaimsIdentity[] identities) => SignIn(new AuthenticationProperties(), identities);

        public void SignIn(AuthenticationProperties properties, params ClaimsIdentity[] identities)
        {
            properties = properties ?? new AuthenticationProperties();
            foreach (var identity in identities ?? new ClaimsIdentity[0])
            {
                if (identity == null)
                    continue;
                _grants.RemoveAll(g => g.Identity.AuthenticationType == identity.AuthenticationType);
                _grants.Add(new AuthenticationGrant(identity, properties));
                if (_revokedTypes != null)
                    _revokedTypes = _revokedTypes.Where(t => t != identity.AuthenticationType).ToArray();
            }
        }

        public void SignOut(params string[] authenticationTypes) => SignOut(new AuthenticationProperties(), authenticationTypes);

        public void SignOut(AuthenticationProperties properties, params string[] authenticationTypes)
        {
            authenticationTypes = authenticationTypes ?? new string[0];
            if (authenticationTypes.Length == 0)
            {
                // no type named: every type signs out
                _grants.Clear();
                _revokedTypes = new string[0];
                return;
            }
            _grants.RemoveAll(g => authenticationTypes.Contains(g.Identity.AuthenticationType));
            _revokedTypes = (_revokedTypes ?? new string[0]).Concat(authenticationTypes).Distinct().ToArray();
        }

        /// <summary>The identity granted to that type by SignIn in this request, or null.</summary>
        internal AuthenticationGrant LookupSignIn(string authenticationType)
            => _grants.FirstOrDefault(g => string.Equals(g.Identity.AuthenticationType, authenticationType, StringComparison.Ordinal));

        /// <summary>Whether SignOut in this request named that type (or named none).</summary>
        internal bool LookupSignOut(string authenticationType)
            => _revokedTypes != null && (_revokedTypes.Length == 0 || _revokedTypes.Contains(authenticationType));

        /// <summary>Adds an identity to the request's user (new identity first), as active authentication does.</summary>
        internal void AddUserIdentity(ClaimsIdentity identity)
        {
            var identities = new List<ClaimsIdentity> { identity };
            // Only the authenticated identities of a ClaimsPrincipal are kept. Katana's
            // AddUserIdentity also keeps the authenticated identity of a principal of any other
            // type, which this stub drops.
            if (_context.Request.User is ClaimsPrincipal current)
                identities.AddRange(current.Identities.Where(i => i.IsAuthenticated));
            User = new ClaimsPrincipal(identities);
        }
    }
}
