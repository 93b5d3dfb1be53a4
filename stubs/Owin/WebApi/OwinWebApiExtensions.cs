// Stand-in for Microsoft.AspNet.WebApi.Owin's HttpRequestMessage.GetOwinContext() and
// HttpConfiguration.SuppressDefaultHostAuthentication() (package not served here).
// GetOwinContext finds the context OwinHttpModule made for the System.Web request behind the
// Web API request (request property "MS_HttpContext", set by Web API's web host).
// SuppressDefaultHostAuthentication makes every Web API request start anonymous, so that only the
// HostAuthenticationFilter types registered with the configuration authenticate it.
using System.Net.Http;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using Microsoft.Owin;

namespace System.Net.Http
{
    public static class OwinHttpRequestMessageExtensions
    {
        private const string OwinContextKey = "MS_OwinContext";
        private const string HttpContextKey = "MS_HttpContext";

        public static IOwinContext GetOwinContext(this HttpRequestMessage request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            if (request.Properties.TryGetValue(OwinContextKey, out var value) && value is IOwinContext owin)
                return owin;
            var httpContext = request.Properties.TryGetValue(HttpContextKey, out var hc) ? hc as HttpContextBase : null;
            if (httpContext == null && HttpContext.Current != null)
                httpContext = new HttpContextWrapper(HttpContext.Current);
            var context = OwinContext.FromHttpContext(httpContext);
            if (context == null)
                throw new InvalidOperationException("No OWIN context for this request: register Microsoft.Owin.Host.SystemWeb.OwinHttpModule (assembly Elrarel.Stubs.Owin) in Web.config.");
            request.Properties[OwinContextKey] = context;
            return context;
        }
    }
}

namespace System.Web.Http
{
    public static class OwinHttpConfigurationExtensions
    {
        public static void SuppressDefaultHostAuthentication(this HttpConfiguration configuration)
        {
            if (configuration == null) throw new ArgumentNullException(nameof(configuration));
            configuration.MessageHandlers.Insert(0, new PassiveAuthenticationMessageHandler());
        }
    }

    internal sealed class PassiveAuthenticationMessageHandler : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var requestContext = request.GetRequestContext();
            if (requestContext != null)
                requestContext.Principal = new ClaimsPrincipal(new ClaimsIdentity());
            else
                Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity());
            return base.SendAsync(request, cancellationToken);
        }
    }
}
