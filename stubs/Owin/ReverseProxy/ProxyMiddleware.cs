// Stand-in for the ReverseProxyMiddleware namespace (a small OWIN reverse-proxy library the web app
// used; no package here): IAppBuilder.UseProxy(List<ProxyRule>). A request whose URL a rule's Matcher
// accepts is copied into an HttpRequestMessage (method, headers, body), the rule's Modifier points it
// at the target (and may change it further; its second argument is the request's user), and the
// request is forwarded with HttpClient; the answer (status, headers, body) is copied back.
// A Modifier that leaves RequestUri as it was forwards nothing: the request goes on down the chain
// (it would otherwise be sent back to this server). The stand-in names no address of its own.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.Owin;
using Owin;

namespace ReverseProxyMiddleware
{
    public class ProxyRule
    {
        /// <summary>Chooses the requests this rule forwards (given the full request URL).</summary>
        public Func<Uri, bool> Matcher { get; set; }

        /// <summary>Rewrites the outgoing request (at least its RequestUri); the second argument is the user.</summary>
        public Action<HttpRequestMessage, ClaimsPrincipal> Modifier { get; set; }

        /// <summary>Forward only for an authenticated user; others get 401.</summary>
        public bool RequiresAuthentication { get; set; }
    }

    public static class ProxyAppBuilderExtensions
    {
        public static IAppBuilder UseProxy(this IAppBuilder app, List<ProxyRule> rules)
        {
            if (app == null) throw new ArgumentNullException(nameof(app));
            if (rules == null) throw new ArgumentNullException(nameof(rules));
            return app.Use(new ProxyMiddleware(rules));
        }
    }

    public sealed class ProxyMiddleware : OwinMiddleware
    {
        // headers that describe one hop, not the message: never copied across
        private static readonly HashSet<string> HopHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Connection", "Keep-Alive", "Proxy-Authenticate", "Proxy-Authorization", "TE", "Trailer",
            "Transfer-Encoding", "Upgrade", "Host", "Content-Length"
        };

        private static readonly HashSet<string> BodylessMethods = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "GET", "HEAD", "DELETE", "TRACE", "OPTIONS"
        };

        private static readonly Lazy<HttpClient> SharedClient = new Lazy<HttpClient>(() =>
            new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false })
            {
                Timeout = TimeSpan.FromSeconds(100)
            });

        private readonly List<ProxyRule> _rules;
        private readonly HttpClient _client;

        public ProxyMiddleware(List<ProxyRule> rules, HttpClient client = null)
        {
            _rules = rules;
            _client = client;
        }

        public override async Task Invoke(IOwinContext context, Func<Task> next)
        {
            var url = context.Request.Uri;
            var rule = _rules.FirstOrDefault(r => r?.Matcher != null && r.Matcher(url));
            if (rule == null)
            {
                await next().ConfigureAwait(false);
                return;
            }

            var user = context.Authentication.User;
            if (rule.RequiresAuthentication && user?.Identity?.IsAuthenticated != true)
            {
                context.Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                return;
            }

            using (var outgoing = BuildRequest(context))
            {
                var originalUri = outgoing.RequestUri;
                rule.Modifier?.Invoke(outgoing, user);
                if (outgoing.RequestUri == null || outgoing.RequestUri == originalUri)
                {
                    await next().ConfigureAwait(false);
                    return;
                }

                HttpResponseMessage answer;
                try
                {
                    answer = await (_client ?? SharedClient.Value).SendAsync(outgoing, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);
                }
                catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
                {
                    context.Response.StatusCode = (int)HttpStatusCode.BadGateway;
                    context.Response.ContentType = "text/plain; charset=utf-8";
                    await context.Response.WriteAsync("Proxy: " + outgoing.RequestUri.GetLeftPart(UriPartial.Authority) + " did not answer.").ConfigureAwait(false);
                    return;
                }
                using (answer)
                    await CopyResponse(answer, context).ConfigureAwait(false);
            }
        }

        private static HttpRequestMessage BuildRequest(IOwinContext context)
        {
            var request = context.Request;
            var message = new HttpRequestMessage(new HttpMethod(request.Method), request.Uri);
            if (!BodylessMethods.Contains(request.Method))
                message.Content = new StreamContent(request.Body);
            var headers = request.Headers;
            foreach (string name in headers.AllKeys)
            {
                if (name == null || HopHeaders.Contains(name))
                    continue;
                var values = headers.GetValues(name) ?? new string[0];
                if (!message.Headers.TryAddWithoutValidation(name, values) && message.Content != null)
                    message.Content.Headers.TryAddWithoutValidation(name, values);
            }
            return message;
        }

        private static async Task CopyResponse(HttpResponseMessage answer, IOwinContext context)
        {
            var response = context.Response;
            response.StatusCode = (int)answer.StatusCode;
            if (!string.IsNullOrEmpty(answer.ReasonPhrase))
                response.ReasonPhrase = answer.ReasonPhrase;
            var headers = answer.Headers.AsEnumerable();
            if (answer.Content != null)
                headers = headers.Concat(answer.Content.Headers);
            foreach (var header in headers)
            {
                if (HopHeaders.Contains(header.Key))
                    continue;
                if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                {
                    response.ContentType = string.Join(", ", header.Value);
                    continue;
                }
                foreach (var value in header.Value)
                    response.AppendHeader(header.Key, value);
            }
            if (answer.Content != null)
            {
                var body = await answer.Content.ReadAsStreamAsync().ConfigureAwait(false);
                await body.CopyToAsync(response.Body).ConfigureAwait(false);
            }
        }
    }
}
