// Stand-in for Microsoft.AspNet.WebApi.Owin's HostAuthenticationFilter (package not served here):
// a Web API authentication filter that asks the OWIN authentication middleware of one type
// (e.g. "JWT", "ApplicationCookie") to authenticate the request and, when it does, makes that
// identity the request's principal (Web API's web host copies it to HttpContext.User and
// Thread.CurrentPrincipal). On a 401 answer it adds that type's WWW-Authenticate challenge.
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Filters;
using Microsoft.Owin;
using Microsoft.Owin.Security;

namespace System.Web.Http
{
    public class HostAuthenticationFilter : IAuthenticationFilter
    {
        public HostAuthenticationFilter(string authenticationType)
        {
            AuthenticationType = authenticationType ?? throw new ArgumentNullException(nameof(authenticationType));
        }

        public string AuthenticationType { get; }

        public bool AllowMultiple => true;

        public async Task AuthenticateAsync(HttpAuthenticationContext context, CancellationToken cancellationToken)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            var owin = context.Request.GetOwinContext();
            var result = await owin.Authentication.AuthenticateAsync(AuthenticationType).ConfigureAwait(false);
            if (result?.Identity != null)
                context.Principal = new ClaimsPrincipal(result.Identity);
        }

        /// <summary>
        /// Microsoft.AspNet.WebApi.Owin records this type as a challenge on the OWIN authentication
        /// manager and lets the middleware answer it. This stub instead wraps the result itself. It
        /// adds a WWW-Authenticate header only on a 401, and only when a middleware of this type
        /// has a ChallengeScheme. A missing OWIN context gives no challenge instead of an
        /// exception.
        /// </summary>
        public Task ChallengeAsync(HttpAuthenticationChallengeContext context, CancellationToken cancellationToken)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            var owin = context.Request.GetOwinContext() as OwinContext;
            var scheme = owin?.AuthenticationMiddlewares
                .FirstOrDefault(m => string.Equals(m.Options.AuthenticationType, AuthenticationType, StringComparison.Ordinal))
                ?.ChallengeScheme;
            if (scheme != null)
                context.Result = new ChallengeResult(context.Result, scheme);
            return Task.CompletedTask;
        }

        private sealed class ChallengeResult : IHttpActionResult
        {
            private readonly IHttpActionResult _inner;
            private readonly string _scheme;

            public ChallengeResult(IHttpActionResult inner, string scheme)
            {
                _inner = inner;
                _scheme = scheme;
            }

            public async Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
            {
                var response = await _inner.ExecuteAsync(cancellationToken).ConfigureAwait(false);
                if (response.StatusCode == HttpStatusCode.Unauthorized
                    && !response.Headers.WwwAuthenticate.Any(h => string.Equals(h.Scheme, _scheme, StringComparison.OrdinalIgnoreCase)))
                    response.Headers.WwwAuthenticate.Add(new AuthenticationHeaderValue(_scheme));
                return response;
            }
        }
    }
}
