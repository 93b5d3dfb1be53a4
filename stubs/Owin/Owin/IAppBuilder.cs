// Stand-in for the Owin package's IAppBuilder (namespace Owin) and Microsoft.Owin's
// AppBuilderUseExtensions.Use(Func<IOwinContext, Func<Task>, Task>). Written for this project's
// Startup.Configuration; the builder behind it is Elrarel.Stubs.Owin.Host.AppBuilder, run by the
// System.Web module Microsoft.Owin.Host.SystemWeb.OwinHttpModule.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Owin;

namespace Owin
{
    /// <summary>
    /// Unlike Owin's IAppBuilder, this interface has no Build or New.
    /// </summary>
    public interface IAppBuilder
    {
        /// <summary>Host properties ("host.OnAppDisposing" holds a CancellationToken cancelled at app shutdown).</summary>
        IDictionary<string, object> Properties { get; }

        /// <summary>Adds a middleware: an <see cref="OwinMiddleware"/> instance or a
        /// <c>Func&lt;IOwinContext, Func&lt;Task&gt;, Task&gt;</c>; args must be empty.</summary>
        IAppBuilder Use(object middleware, params object[] args);
    }

    public static class AppBuilderUseExtensions
    {
        public static IAppBuilder Use(this IAppBuilder app, Func<IOwinContext, Func<Task>, Task> handler)
        {
            if (app == null) throw new ArgumentNullException(nameof(app));
            if (handler == null) throw new ArgumentNullException(nameof(handler));
            return app.Use((object)handler);
        }
    }
}
