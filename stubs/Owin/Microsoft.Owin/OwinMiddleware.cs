// Stand-in for Microsoft.Owin's OwinMiddleware (package Microsoft.Owin, not served here).
// Unlike Katana's, a middleware here gets its successor per call, which lets the System.Web host
// (Microsoft.Owin.Host.SystemWeb.OwinHttpModule) run the chain at its own pipeline stage.
using System;
using System.Threading.Tasks;

namespace Microsoft.Owin
{
    public abstract class OwinMiddleware
    {
        /// <summary>Handles the request, or calls <paramref name="next"/> to hand it on. When the end of
        /// the chain is reached the request goes on to System.Web's own handler (Web API, pages, files).</summary>
        public abstract Task Invoke(IOwinContext context, Func<Task> next);
    }

    internal sealed class LambdaMiddleware : OwinMiddleware
    {
        private readonly Func<IOwinContext, Func<Task>, Task> _handler;

        public LambdaMiddleware(Func<IOwinContext, Func<Task>, Task> handler)
        {
            _handler = handler;
        }

        public override Task Invoke(IOwinContext context, Func<Task> next) => _handler(context, next);
    }
}
