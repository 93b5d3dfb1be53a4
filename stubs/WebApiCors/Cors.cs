// Stand-in for Microsoft.AspNet.WebApi.Cors (System.Web.Http.Cors: EnableCorsAttribute,
// DisableCorsAttribute, HttpConfiguration.EnableCors()), package not served here.
// EnableCors() adds a message handler that applies the [EnableCors] policy of the action the request
// goes to (else of its controller; [DisableCors] on either turns it off):
//  - preflight (OPTIONS + Origin + Access-Control-Request-Method): answered 200 with the
//    Access-Control-Allow-* headers when the policy allows origin, method and headers, 400 when not;
//    with no policy the request goes on as usual.
//  - other requests with Origin: the answer gets Access-Control-Allow-Origin (and -Credentials,
//    -Expose-Headers) when the policy allows that origin.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Controllers;
using System.Web.Http.Cors;
using System.Web.Http.Routing;

namespace System.Web.Http.Cors
{
    /// <summary>
    /// Unlike the library's EnableCorsAttribute, which implements ICorsPolicyProvider and builds a
    /// CorsPolicy from its arguments, this stub implements no interface: it only holds the parsed
    /// lists, and CorsMessageHandler below reads them directly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class EnableCorsAttribute : Attribute
    {
        public EnableCorsAttribute(string origins, string headers, string methods)
            : this(origins, headers, methods, null)
        {
        }

        public EnableCorsAttribute(string origins, string headers, string methods, string exposedHeaders)
        {
            if (string.IsNullOrEmpty(origins)) throw new ArgumentException("origins is required", nameof(origins));
            Origins = Split(origins);
            Headers = Split(headers);
            Methods = Split(methods);
            ExposedHeaders = Split(exposedHeaders);
            PreflightMaxAge = -1;
        }

        public IList<string> Origins { get; }
        public IList<string> Headers { get; }
        public IList<string> Methods { get; }
        public IList<string> ExposedHeaders { get; }
        public bool SupportsCredentials { get; set; }
        /// <summary>Seconds a preflight answer may be cached; -1 sends no Access-Control-Max-Age.</summary>
        public long PreflightMaxAge { get; set; }

        internal bool AllowAnyOrigin => Origins.Contains("*");

        internal bool AllowsOrigin(string origin)
            => AllowAnyOrigin || Origins.Any(o => string.Equals(o.TrimEnd('/'), origin.TrimEnd('/'), StringComparison.OrdinalIgnoreCase));

        internal bool AllowsMethod(string method)
            => Methods.Count == 0 || Methods.Contains("*") || Methods.Contains(method, StringComparer.OrdinalIgnoreCase);

        internal bool AllowsHeaders(IEnumerable<string> headers)
            => Headers.Contains("*") || headers.All(h => Headers.Contains(h, StringComparer.OrdinalIgnoreCase));

        private static IList<string> Split(string list)
            => (list ?? "").Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
    }

    /// <summary>
    /// The library's DisableCorsAttribute implements ICorsPolicyProvider and returns no policy;
    /// this stub has an empty body and works only as a marker that FindPolicy looks for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class DisableCorsAttribute : Attribute
    {
    }

    public class CorsMessageHandler : DelegatingHandler
    {
        private readonly HttpConfiguration _configuration;

        public CorsMessageHandler(HttpConfiguration configuration)
        {
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var origin = First(request, "Origin");
            if (origin == null)
                return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            var requestedMethod = First(request, "Access-Control-Request-Method");
            if (request.Method == HttpMethod.Options && requestedMethod != null)
            {
                var preflightPolicy = FindPolicy(request, new HttpMethod(requestedMethod));
                if (preflightPolicy == null)
                    return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
                var requestedHeaders = (First(request, "Access-Control-Request-Headers") ?? "")
                    .Split(',').Select(h => h.Trim()).Where(h => h.Length > 0).ToList();
                if (!preflightPolicy.AllowsOrigin(origin) || !preflightPolicy.AllowsMethod(requestedMethod) || !preflightPolicy.AllowsHeaders(requestedHeaders))
                    return request.CreateErrorResponse(HttpStatusCode.BadRequest, "The CORS preflight request was refused by the policy.");
                var preflight = request.CreateResponse(HttpStatusCode.OK);
                AddOrigin(preflight, preflightPolicy, origin);
                preflight.Headers.TryAddWithoutValidation("Access-Control-Allow-Methods", requestedMethod);
                if (requestedHeaders.Count > 0)
                    preflight.Headers.TryAddWithoutValidation("Access-Control-Allow-Headers", string.Join(",", requestedHeaders));
                if (preflightPolicy.PreflightMaxAge >= 0)
                    preflight.Headers.TryAddWithoutValidation("Access-Control-Max-Age", preflightPolicy.PreflightMaxAge.ToString(CultureInfo.InvariantCulture));
                return preflight;
            }

            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            var policy = FindPolicy(request, request.Method);
            if (policy != null && policy.AllowsOrigin(origin))
            {
                AddOrigin(response, policy, origin);
                if (policy.ExposedHeaders.Count > 0)
                    response.Headers.TryAddWithoutValidation("Access-Control-Expose-Headers", string.Join(",", policy.ExposedHeaders));
            }
            return response;
        }

        private static void AddOrigin(HttpResponseMessage response, EnableCorsAttribute policy, string origin)
        {
            var anyOrigin = policy.AllowAnyOrigin && !policy.SupportsCredentials;
            response.Headers.TryAddWithoutValidation("Access-Control-Allow-Origin", anyOrigin ? "*" : origin);
            if (!anyOrigin)
                response.Headers.Vary.Add("Origin");
            if (policy.SupportsCredentials)
                response.Headers.TryAddWithoutValidation("Access-Control-Allow-Credentials", "true");
        }

        private static string First(HttpRequestMessage request, string header)
            => request.Headers.TryGetValues(header, out var values) ? values.FirstOrDefault() : null;

        /// <summary>The policy of the action the request (with that method) goes to, or null.</summary>
        private EnableCorsAttribute FindPolicy(HttpRequestMessage request, HttpMethod method)
        {
            var originalMethod = request.Method;
            try
            {
                var routeData = request.GetRouteData() ?? _configuration.Routes.GetRouteData(request);
                if (routeData == null)
                    return null;
                request.SetRouteData(routeData);
                request.Method = method;
                var controller = _configuration.Services.GetHttpControllerSelector().SelectController(request);
                if (controller == null)
                    return null;
                var controllerContext = new HttpControllerContext(_configuration, routeData, request) { ControllerDescriptor = controller };
                var action = _configuration.Services.GetActionSelector().SelectAction(controllerContext);
                if (action == null)
                    return null;
                if (action.GetCustomAttributes<DisableCorsAttribute>().Any())
                    return null;
                var policy = action.GetCustomAttributes<EnableCorsAttribute>().FirstOrDefault();
                if (policy != null)
                    return policy;
                if (controller.GetCustomAttributes<DisableCorsAttribute>().Any())
                    return null;
                return controller.GetCustomAttributes<EnableCorsAttribute>().FirstOrDefault();
            }
            catch (Exception)
            {
                return null; // no controller or action for it (HttpResponseException 404/405), or no route
            }
            finally
            {
                request.Method = originalMethod;
            }
        }
    }
}

namespace System.Web.Http
{
    /// <summary>
    /// The library also has an EnableCors overload that takes an ICorsPolicyProvider as a default
    /// policy for the whole configuration; this stub has only the parameterless one.
    /// </summary>
    public static class CorsHttpConfigurationExtensions
    {
        /// <summary>Turns on the [EnableCors] attribute policy for this configuration's requests.</summary>
        public static void EnableCors(this HttpConfiguration configuration)
        {
            if (configuration == null) throw new ArgumentNullException(nameof(configuration));
            if (!configuration.MessageHandlers.OfType<CorsMessageHandler>().Any())
                configuration.MessageHandlers.Add(new CorsMessageHandler(configuration));
        }
    }
}
