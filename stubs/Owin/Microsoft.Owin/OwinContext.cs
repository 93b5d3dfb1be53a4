// Stand-in for Microsoft.Owin's IOwinContext / OwinContext / IOwinRequest / IOwinResponse
// (package Microsoft.Owin, not served here). This one is a thin view over the System.Web
// request (HttpContextBase) that Microsoft.Owin.Host.SystemWeb.OwinHttpModule builds per request:
// the OWIN environment dictionary is kept only for the few keys below.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Security.Claims;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Owin.Security;

namespace Microsoft.Owin
{
    public interface IOwinContext
    {
        IOwinRequest Request { get; }
        IOwinResponse Response { get; }
        IAuthenticationManager Authentication { get; }
        IDictionary<string, object> Environment { get; }
        T Get<T>(string key);
        IOwinContext Set<T>(string key, T value);
    }

    public interface IOwinRequest
    {
        IOwinContext Context { get; }
        string Method { get; }
        string Scheme { get; }
        bool IsSecure { get; }
        Uri Uri { get; }
        /// <summary>The application's virtual path without a trailing slash ("" at the site root).</summary>
        string PathBase { get; }
        /// <summary>The request path below <see cref="PathBase"/>, starting with "/".</summary>
        string Path { get; }
        string QueryString { get; }
        NameValueCollection Headers { get; }
        RequestCookieCollection Cookies { get; }
        IPrincipal User { get; set; }
        Stream Body { get; }
        string RemoteIpAddress { get; }
        string LocalIpAddress { get; }
    }

    public interface IOwinResponse
    {
        IOwinContext Context { get; }
        int StatusCode { get; set; }
        string ReasonPhrase { get; set; }
        string ContentType { get; set; }
        ResponseCookieCollection Cookies { get; }
        Stream Body { get; }
        void AppendHeader(string name, string value);
        Task WriteAsync(string text);
    }

    public class OwinContext : IOwinContext
    {
        /// <summary>HttpContext.Items key under which the module keeps the request's context.</summary>
        public const string HttpContextItemKey = "Elrarel.Stubs.Owin.Context";

        /// <summary>
        /// Unlike Microsoft.Owin, where the request and response read and write their values
        /// through this dictionary, here the keys are copies taken once in the constructor. Setting
        /// "owin.RequestPath" or a similar key changes nothing that Request reports, and keys such
        /// as "owin.ResponseBody" are never present.
        /// </summary>
        private readonly IDictionary<string, object> _environment = new Dictionary<string, object>(StringComparer.Ordinal);

        public OwinContext(HttpContextBase httpContext)
        {
            HttpContext = httpContext ?? throw new ArgumentNullException(nameof(httpContext));
            Request = new OwinRequest(this);
            Response = new OwinResponse(this);
            Authentication = new AuthenticationManager(this);
            _environment["owin.Version"] = "1.0";
            _environment["owin.RequestMethod"] = Request.Method;
            _environment["owin.RequestScheme"] = Request.Scheme;
            _environment["owin.RequestPathBase"] = Request.PathBase;
            _environment["owin.RequestPath"] = Request.Path;
            _environment["owin.RequestQueryString"] = Request.QueryString;
            // This stub never cancels the token. The SystemWeb host supplies one that is cancelled
            // when the client disconnects.
            _environment["owin.CallCancelled"] = CancellationToken.None;
            _environment["System.Web.HttpContextBase"] = httpContext;
        }

        public HttpContextBase HttpContext { get; }
        public IOwinRequest Request { get; }
        public IOwinResponse Response { get; }
        public IAuthenticationManager Authentication { get; }
        public IDictionary<string, object> Environment => _environment;

        /// <summary>
        /// A stored value of another type gives default(T) here, whereas Microsoft.Owin casts it
        /// and throws InvalidCastException.
        /// </summary>
        public T Get<T>(string key) => _environment.TryGetValue(key, out var value) && value is T t ? t : default(T);

        public IOwinContext Set<T>(string key, T value)
        {
            _environment[key] = value;
            return this;
        }

        // ---- per-request authentication state, used by AuthenticationManager and the host ----

        internal List<AuthenticationMiddleware> AuthenticationMiddlewares { get; } = new List<AuthenticationMiddleware>();
        internal Dictionary<AuthenticationMiddleware, AuthenticationTicket> AuthenticationResults { get; } = new Dictionary<AuthenticationMiddleware, AuthenticationTicket>();
        internal bool ResponseApplied { get; set; }

        internal AuthenticationTicket Authenticate(AuthenticationMiddleware middleware)
        {
            if (!AuthenticationResults.TryGetValue(middleware, out var ticket))
            {
                ticket = middleware.AuthenticateCore(this);
                AuthenticationResults[middleware] = ticket;
            }
            return ticket;
        }

        /// <summary>Lets every authentication middleware write what the request asked of it
        /// (sign-in/sign-out cookies, sliding renewal). Runs once, before the headers go out.</summary>
        internal void ApplyResponse()
        {
            if (ResponseApplied)
                return;
            ResponseApplied = true;
            foreach (var middleware in AuthenticationMiddlewares)
                middleware.ApplyResponse(this);
        }

        /// <summary>The request's context if the module made one, else null.</summary>
        public static OwinContext FromHttpContext(HttpContextBase httpContext)
            => httpContext?.Items[HttpContextItemKey] as OwinContext;
    }

    internal sealed class OwinRequest : IOwinRequest
    {
        private readonly OwinContext _context;
        private RequestCookieCollection _cookies;

        public OwinRequest(OwinContext context)
        {
            _context = context;
        }

        private HttpRequestBase R => _context.HttpContext.Request;

        public IOwinContext Context => _context;
        public string Method => R.HttpMethod;
        public string Scheme => R.Url.Scheme;
        public bool IsSecure => R.IsSecureConnection;
        public Uri Uri => R.Url;

        public string PathBase
        {
            get
            {
                var appPath = R.ApplicationPath ?? "/";
                return appPath.TrimEnd('/');
            }
        }

        public string Path
        {
            get
            {
                var path = R.Path ?? "/";
                var pathBase = PathBase;
                if (pathBase.Length > 0 && path.StartsWith(pathBase, StringComparison.OrdinalIgnoreCase))
                    path = path.Substring(pathBase.Length);
                return path.Length == 0 ? "/" : path;
            }
        }

        public string QueryString
        {
            get
            {
                var query = R.Url.Query;
                return query.StartsWith("?", StringComparison.Ordinal) ? query.Substring(1) : query;
            }
        }

        public NameValueCollection Headers => R.Headers;
        public RequestCookieCollection Cookies => _cookies ?? (_cookies = RequestCookieCollection.Parse(R.Headers["Cookie"]));

        public IPrincipal User
        {
            get => _context.HttpContext.User;
            set
            {
                _context.HttpContext.User = value;
                Thread.CurrentPrincipal = value;
            }
        }

        public Stream Body => R.InputStream;
        public string RemoteIpAddress => R.UserHostAddress;
        public string LocalIpAddress => R.ServerVariables?["LOCAL_ADDR"];
    }

    internal sealed class OwinResponse : IOwinResponse
    {
        private readonly OwinContext _context;

        public OwinResponse(OwinContext context)
        {
            _context = context;
            Cookies = new ResponseCookieCollection(this);
        }

        private HttpResponseBase R => _context.HttpContext.Response;

        public IOwinContext Context => _context;
        public int StatusCode { get => R.StatusCode; set => R.StatusCode = value; }
        public string ReasonPhrase { get => R.StatusDescription; set => R.StatusDescription = value; }
        public string ContentType { get => R.ContentType; set => R.ContentType = value; }
        public ResponseCookieCollection Cookies { get; }
        public Stream Body => R.OutputStream;

        public void AppendHeader(string name, string value) => R.AppendHeader(name, value);

        public Task WriteAsync(string text)
        {
            var bytes = new UTF8Encoding(false).GetBytes(text ?? "");
            return Body.WriteAsync(bytes, 0, bytes.Length);
        }
    }
}

namespace System.Web
{
    using Microsoft.Owin;

    /// <summary>Stand-in for Microsoft.Owin.Host.SystemWeb's HttpContext(Base).GetOwinContext().</summary>
    public static class OwinHttpContextExtensions
    {
        public static IOwinContext GetOwinContext(this HttpContextBase context)
            => OwinContext.FromHttpContext(context)
               ?? throw new InvalidOperationException("No OWIN context for this request: register Microsoft.Owin.Host.SystemWeb.OwinHttpModule (assembly Elrarel.Stubs.Owin) in Web.config.");

        public static IOwinContext GetOwinContext(this HttpContext context)
            => new HttpContextWrapper(context).GetOwinContext();
    }
}
