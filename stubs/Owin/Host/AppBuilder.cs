// Stand-in for Microsoft.Owin.Host.SystemWeb's app builder and OWIN pipeline (package not served
// here): holds what Startup.Configuration registered and runs it over a System.Web request.
// OwinHttpModule (next file) drives it from the HttpApplication events; tests may drive it directly.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Owin;

namespace Elrarel.Stubs.Owin.Host
{
    public sealed class AppBuilder : IAppBuilder
    {
        public const string OnAppDisposingKey = "host.OnAppDisposing";

        private readonly List<OwinMiddleware> _middlewares = new List<OwinMiddleware>();
        private readonly CancellationTokenSource _disposing = new CancellationTokenSource();

        public AppBuilder()
        {
            Properties = new Dictionary<string, object>(StringComparer.Ordinal)
            {
                ["owin.Version"] = "1.0",
                [OnAppDisposingKey] = _disposing.Token
            };
        }

        public IDictionary<string, object> Properties { get; }

        public IReadOnlyList<OwinMiddleware> Middlewares => _middlewares;

        public IAppBuilder Use(object middleware, params object[] args)
        {
            if (args != null && args.Length > 0)
                throw new NotSupportedException("Middleware arguments are not supported by this OWIN stand-in.");
            switch (middleware)
            {
                case OwinMiddleware m:
                    _middlewares.Add(m);
                    break;
                case Func<IOwinContext, Func<Task>, Task> f:
                    _middlewares.Add(new LambdaMiddleware(f));
                    break;
                default:
                    throw new ArgumentException("Unsupported middleware: " + (middleware?.GetType().FullName ?? "null"), nameof(middleware));
            }
            return this;
        }

        /// <summary>Cancels "host.OnAppDisposing" (Hangfire's server stops on it). Safe to call twice.</summary>
        public void DisposeApp()
        {
            try
            {
                _disposing.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public OwinPipeline Build() => new OwinPipeline(_middlewares.ToList());
    }

    /// <summary>Runs the registered middleware over one System.Web request, in three steps.</summary>
    public sealed class OwinPipeline
    {
        private readonly IReadOnlyList<OwinMiddleware> _middlewares;
        private readonly IReadOnlyList<AuthenticationMiddleware> _authentication;

        public OwinPipeline(IReadOnlyList<OwinMiddleware> middlewares)
        {
            _middlewares = middlewares ?? throw new ArgumentNullException(nameof(middlewares));
            _authentication = middlewares.OfType<AuthenticationMiddleware>().ToList();
        }

        /// <summary>Step 1 (AuthenticateRequest): makes the request's OwinContext and lets each Active
        /// authentication middleware set the user (HttpContext.User and Thread.CurrentPrincipal).</summary>
        public OwinContext Authenticate(HttpContextBase httpContext)
        {
            var context = OwinContext.FromHttpContext(httpContext);
            if (context != null)
                return context;
            context = new OwinContext(httpContext);
            httpContext.Items[OwinContext.HttpContextItemKey] = context;
            context.AuthenticationMiddlewares.AddRange(_authentication);
            var manager = (AuthenticationManager)context.Authentication;
            foreach (var middleware in _authentication)
            {
                if (middleware.Options.AuthenticationMode != AuthenticationMode.Active)
                    continue;
                var ticket = context.Authenticate(middleware);
                if (ticket?.Identity != null)
                    manager.AddUserIdentity(ticket.Identity);
            }
            return context;
        }

        /// <summary>Step 2 (PostAcquireRequestState, just before the handler): runs the chain in
        /// registration order. True when a middleware answered the request (the handler is then
        /// skipped), false when the chain's end was reached and System.Web goes on as usual.</summary>
        public async Task<bool> InvokeAsync(HttpContextBase httpContext)
        {
            var context = Authenticate(httpContext);
            var reachedEnd = false;
            Task Run(int index)
            {
                if (index >= _middlewares.Count)
                {
                    reachedEnd = true;
                    return Task.CompletedTask;
                }
                return _middlewares[index].Invoke(context, () => Run(index + 1));
            }
            await Run(0).ConfigureAwait(false);
            return !reachedEnd;
        }

        /// <summary>Step 3 (before the headers go out): sign-in/sign-out cookies and renewals.</summary>
        public void ApplyResponse(HttpContextBase httpContext)
        {
            OwinContext.FromHttpContext(httpContext)?.ApplyResponse();
        }
    }
}
