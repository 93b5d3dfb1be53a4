// Stand-in for Hangfire.Core's OWIN glue (Owin.AppBuilderExtensions: UseHangfireServer,
// UseHangfireDashboard; only in Hangfire.Core's net46 build, which needs the unserved Owin package).
// UseHangfireServer starts a real BackgroundJobServer on JobStorage.Current and disposes it when the
// host stops the application ("host.OnAppDisposing"). UseHangfireDashboard serves Hangfire's own
// dashboard pages (DashboardRoutes.Routes: Razor pages, stats, commands, embedded css/js) below the
// given path, behind the options' authorization filters: refused -> 401 (403 for a signed-in user).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Elrarel.Stubs.Owin.Host;
using Elrarel.Stubs.Owin.HangfireDashboard;
using Hangfire;
using Hangfire.Dashboard;
using Microsoft.Owin;

namespace Owin
{
    public static class HangfireAppBuilderExtensions
    {
        public static IAppBuilder UseHangfireServer(this IAppBuilder app)
        {
            if (app == null) throw new ArgumentNullException(nameof(app));
            var server = new BackgroundJobServer();
            var disposed = 0;
            void Stop()
            {
                if (Interlocked.Exchange(ref disposed, 1) == 0)
                    server.Dispose();
            }
            // Without a cancelable host.OnAppDisposing token, this stub falls back to AppDomain
            // unload, whereas Hangfire tries server.OnDispose next and then throws
            // InvalidOperationException.
            if (app.Properties.TryGetValue(AppBuilder.OnAppDisposingKey, out var value) && value is CancellationToken token && token.CanBeCanceled)
                token.Register(Stop);
            else
                AppDomain.CurrentDomain.DomainUnload += (s, e) => Stop();
            return app;
        }

        public static IAppBuilder UseHangfireDashboard(this IAppBuilder app, string pathMatch, DashboardOptions options)
        {
            if (app == null) throw new ArgumentNullException(nameof(app));
            if (pathMatch == null) throw new ArgumentNullException(nameof(pathMatch));
            var storage = JobStorage.Current;
            return app.Use(new HangfireDashboardMiddleware(pathMatch, options ?? new DashboardOptions(), storage, DashboardRoutes.Routes));
        }
    }
}

namespace Elrarel.Stubs.Owin.HangfireDashboard
{
    public sealed class HangfireDashboardMiddleware : OwinMiddleware
    {
        private readonly string _pathMatch;
        private readonly DashboardOptions _options;
        private readonly JobStorage _storage;
        private readonly RouteCollection _routes;

        public HangfireDashboardMiddleware(string pathMatch, DashboardOptions options, JobStorage storage, RouteCollection routes)
        {
            // Leading and trailing slashes are trimmed, so "dash/" or "dash" both give "/dash",
            // and "/" maps the whole site, whereas Katana's Map throws ArgumentException for a
            // path that ends in a slash or lacks a leading one.
            _pathMatch = "/" + pathMatch.Trim('/');
            if (_pathMatch == "/")
                _pathMatch = "";
            _options = options;
            _storage = storage ?? throw new ArgumentNullException(nameof(storage), "Hangfire: configure a storage (UseSqlServerStorage / UseInMemoryStorage) before UseHangfireDashboard.");
            _routes = routes;
        }

        public override async Task Invoke(IOwinContext context, Func<Task> next)
        {
            var path = context.Request.Path;
            if (!(path.Equals(_pathMatch, StringComparison.OrdinalIgnoreCase)
                  || path.StartsWith(_pathMatch + "/", StringComparison.OrdinalIgnoreCase)))
            {
                await next().ConfigureAwait(false);
                return;
            }
            var remaining = path.Substring(_pathMatch.Length);
            if (remaining.Length == 0)
                remaining = "/";

            var found = _routes.FindDispatcher(remaining);
            if (found == null)
            {
                await next().ConfigureAwait(false);
                return;
            }

            var httpContext = ((OwinContext)context).HttpContext;
            // the filters may read HttpContext.Current (e.g. the app's CurrentUser)
            if (HttpContext.Current == null && httpContext.ApplicationInstance != null)
                HttpContext.Current = httpContext.ApplicationInstance.Context;

            var dashboard = new SystemWebDashboardContext(_storage, _options, context, httpContext, context.Request.PathBase + _pathMatch, remaining);
            foreach (var filter in _options.Authorization ?? Enumerable.Empty<IDashboardAuthorizationFilter>())
            {
                if (!filter.Authorize(dashboard))
                {
                    Refuse(context);
                    return;
                }
            }
            foreach (var filter in _options.AsyncAuthorization ?? Enumerable.Empty<IDashboardAsyncAuthorizationFilter>())
            {
                if (!await filter.AuthorizeAsync(dashboard).ConfigureAwait(false))
                {
                    Refuse(context);
                    return;
                }
            }

            dashboard.UriMatch = found.Item2;
            await found.Item1.Dispatch(dashboard).ConfigureAwait(false);
        }

        private static void Refuse(IOwinContext context)
        {
            var signedIn = context.Authentication.User?.Identity?.IsAuthenticated == true;
            context.Response.StatusCode = signedIn ? (int)HttpStatusCode.Forbidden : (int)HttpStatusCode.Unauthorized;
        }
    }
}
