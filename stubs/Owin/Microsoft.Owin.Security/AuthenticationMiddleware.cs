// Stand-in for Microsoft.Owin.Security.Infrastructure's AuthenticationMiddleware / AuthenticationHandler
// (package Microsoft.Owin.Security, not served here). The host runs AuthenticateCore at System.Web's
// AuthenticateRequest for Active middleware (and on demand for Passive ones, through
// IAuthenticationManager.AuthenticateAsync), and ApplyResponse before the response headers go out.
using System;
using System.Threading.Tasks;
using Microsoft.Owin;

namespace Microsoft.Owin.Security
{
    public abstract class AuthenticationMiddleware : OwinMiddleware
    {
        protected AuthenticationMiddleware(AuthenticationOptions options)
        {
            Options = options ?? throw new ArgumentNullException(nameof(options));
        }

        public AuthenticationOptions Options { get; }

        /// <summary>Reads the request's credentials; null when there are none or they don't hold.</summary>
        protected internal abstract AuthenticationTicket AuthenticateCore(IOwinContext context);

        /// <summary>Writes what the request asked of this type (sign-in, sign-out, renewal).</summary>
        protected internal virtual void ApplyResponse(IOwinContext context)
        {
        }

        /// <summary>The WWW-Authenticate scheme this type answers a 401 with, or null.</summary>
        public virtual string ChallengeScheme => null;

        /// <summary>In the per-request chain an authentication middleware only hands on: its work is
        /// done at AuthenticateRequest and when the response goes out.</summary>
        public override Task Invoke(IOwinContext context, Func<Task> next) => next();
    }
}
