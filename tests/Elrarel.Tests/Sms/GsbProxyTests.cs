/*
 * Tests that GsbProxyService calls reach the intended ValsaVanAPIProxy controller actions.
 * ValsaVanApiHost runs those controllers in-process behind an HttpListener on the configured
 * ApiRef address. It relays each incoming request through an HttpServer that has the program's
 * route and a handler signing the caller in. Each test opens the host, calls the proxy service,
 * and checks for a result only the right action gives.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.ProxyServices.Services;
using Xunit;

namespace Elrarel.Tests.Sms
{
    public class GsbProxyTests
    {
        public GsbProxyTests()
        {
            // Re-reads appSettings so the service sees the test config's ApiRef.
            ConfigurationManager.RefreshSection("appSettings");
        }

        [Fact]
        public async Task Symfa_by_plate_and_vin_reaches_the_ValsaVan_proxy_action()
        {
            using (new ValsaVanApiHost())
            {
                // 013 SymfaController.InquiryByPlateVin answers null (its Symfa inquiry is not written);
                // a wrong action name would give 404 and an unsuccessful result instead.
                Assert.Null(await GsbProxyService.Symfa_ByPlateVINAsync("12345678", "NAHX35QZ7AR352355"));
            }
        }

        [Fact]
        public async Task Shahkar_inquiry_reaches_ShahkarService_and_stops_at_the_database()
        {
            using (new ValsaVanApiHost())
            {
                // The inquiry gets past routing and sign-in and fails inside ShahkarService,
                // yielding an unsuccessful result whose message begins with the service's
                // validation-error text.
                var result = await GsbProxyService.Shahkar_MobileValidationAsync("09121234567", "0012345678");

                Assert.False(result.IsSuccessful);
                Assert.StartsWith("در روند اعتبار سنجی شماره موبایل و کد ملی خطایی پیش آمده", result.Message);
            }
        }

        /// <summary>
        /// Serves the 013 controllers on appSetting ApiRef (http://127.0.0.1:18194) under the route the program gives them,
        /// for a signed-in caller.
        /// </summary>
        private sealed class ValsaVanApiHost : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private readonly HttpMessageInvoker api;

            public ValsaVanApiHost()
            {
                // Referencing a controller type makes sure its assembly is loaded, so Web API's
                // controller discovery over the loaded assemblies finds these controllers.
                GC.KeepAlive(typeof(Elrarel.ValsaVanAPIProxy.Controllers.SymfaController));
                var config = new HttpConfiguration();
                // The route template must match the paths GsbProxyService requests; with any other
                // shape the action is not found.
                config.Routes.MapHttpRoute("ValsaVanAPIProxy", "DesktopModules/ValsaVanAPIProxy/API/{controller}/{action}");
                // Runs before every request, so the controllers' authorization sees a signed-in
                // caller.
                config.MessageHandlers.Add(new SignedIn());
                api = new HttpMessageInvoker(new HttpServer(config));
                listener.Prefixes.Add("http://127.0.0.1:18194/");
                listener.Start();
                Serve();
            }

            /// <summary>
            /// Relays each request's method and URL to the in-process server, then copies the
            /// status code and body back to the listener's response. A response with no content is
            /// written as an empty body.
            /// </summary>
            private async void Serve()
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await listener.GetContextAsync();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    var request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url);
                    var response = await api.SendAsync(request, CancellationToken.None);
                    var body = response.Content == null ? new byte[0] : await response.Content.ReadAsByteArrayAsync();
                    context.Response.StatusCode = (int)response.StatusCode;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }

            public void Dispose() => listener.Close();

            private sealed class SignedIn : DelegatingHandler
            {
                protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
                {
                    // A GenericIdentity with a non-empty name is authenticated; here it has no
                    // roles.
                    request.GetRequestContext().Principal = new GenericPrincipal(new GenericIdentity("gsb"), new string[0]);
                    return base.SendAsync(request, cancellationToken);
                }
            }
        }
    }
}
