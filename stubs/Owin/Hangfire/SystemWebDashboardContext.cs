// Stand-in for Hangfire.Core's OWIN dashboard context (OwinDashboardContext / OwinDashboardRequest /
// OwinDashboardResponse, only in Hangfire.Core's net46 build, which needs the unserved Owin package):
// Hangfire's DashboardContext / DashboardRequest / DashboardResponse over the System.Web request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Text;
using System.Web;
using Hangfire;
using Hangfire.Dashboard;
using Microsoft.Owin;

namespace Elrarel.Stubs.Owin.HangfireDashboard
{
    /// <summary>
    /// Adapts one System.Web request to Hangfire's dashboard context: the constructor wraps the
    /// HttpContextBase in a request object that reads the method, addresses, query string and form
    /// values from it, and a response object that sets content type, status and Expires on it and
    /// writes UTF-8 text without a byte-order mark to its output stream.
    /// </summary>
    public sealed class SystemWebDashboardContext : DashboardContext
    {
        public SystemWebDashboardContext(JobStorage storage, DashboardOptions options, IOwinContext owinContext, HttpContextBase httpContext, string pathBase, string path)
            : base(storage, options)
        {
            OwinContext = owinContext;
            HttpContext = httpContext ?? throw new ArgumentNullException(nameof(httpContext));
            Request = new SystemWebDashboardRequest(httpContext, pathBase, path);
            Response = new SystemWebDashboardResponse(httpContext);
        }

        public IOwinContext OwinContext { get; }
        public HttpContextBase HttpContext { get; }
    }

    internal sealed class SystemWebDashboardRequest : DashboardRequest
    {
        private readonly HttpContextBase _context;

        public SystemWebDashboardRequest(HttpContextBase context, string pathBase, string path)
        {
            _context = context;
            PathBase = pathBase;
            Path = path;
        }

        public override string Method => _context.Request.HttpMethod;
        public override string Path { get; }
        public override string PathBase { get; }
        public override string LocalIpAddress => _context.Request.ServerVariables?["LOCAL_ADDR"];
        public override string RemoteIpAddress => _context.Request.UserHostAddress;

        public override string GetQuery(string key) => _context.Request.QueryString[key];

        public override Task<IList<string>> GetFormValuesAsync(string key)
        {
            var values = _context.Request.Form.GetValues(key);
            return Task.FromResult<IList<string>>(values ?? new string[0]);
        }
    }

    internal sealed class SystemWebDashboardResponse : DashboardResponse
    {
        private readonly HttpContextBase _context;

        public SystemWebDashboardResponse(HttpContextBase context)
        {
            _context = context;
        }

        public override string ContentType
        {
            get => _context.Response.ContentType;
            set => _context.Response.ContentType = value;
        }

        public override int StatusCode
        {
            get => _context.Response.StatusCode;
            set => _context.Response.StatusCode = value;
        }

        public override Stream Body => _context.Response.OutputStream;

        public override void SetExpire(DateTimeOffset? value)
        {
            if (value.HasValue)
                _context.Response.AppendHeader("Expires", value.Value.UtcDateTime.ToString("r", CultureInfo.InvariantCulture));
        }

        public override Task WriteAsync(string text)
        {
            var bytes = new UTF8Encoding(false).GetBytes(text ?? "");
            return Body.WriteAsync(bytes, 0, bytes.Length);
        }
    }
}
