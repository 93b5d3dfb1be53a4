/*
 * Sets up the web application at startup and tracks live sessions. Application_Start registers
 * bundles, then one Web API route per module assembly, with each route's controller constraint
 * built by GetControllers from that assembly's public ApiController types; each route also gets a
 * Namespaces data token and a SessionRouteHandler. It then sets JSON formatting, authentication
 * filters and parameter binders that run string input through ToEnglishNumbers before converting
 * it, and finally blocks on two CoreHandlerService calls. Session_Start and Session_End adjust a
 * shared "OnlineUsers" counter under Application.Lock, and Application_BeginRequest gives every
 * request thread a fa-IR culture.
 */
using Elrarel.Utility;
using Elrarel.Web.Common;
using Elrarel.Web.Controllers.Services;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Enums;
using Elrarel.Web.UI.App_Start;
using Hangfire;
using GlobalConfiguration = System.Web.Http.GlobalConfiguration;
using Elrarel.Share.Extensions;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.ModelBinding;
using System.Web.Http.ValueProviders;
using System.Web.Optimization;
using System.Web.Routing;
using Elrarel.ProxyServices.Controllers;

namespace Elrarel.Web.UI
{
    public class Global : HttpApplication
    {
        /// <summary>
        /// Builds a routing constraint from the named assembly: it keeps public types assignable to
        /// ApiController, takes the last dot-separated part of each full name, and strips
        /// "Controller" from it (Replace removes every occurrence, not just a suffix). For example,
        /// types ...Controllers.SendController and ...Controllers.ReportController give
        /// "Send|Report". Any failure, such as an assembly that cannot be loaded, returns "".
        /// </summary>
        public static string GetControllers(string typeName)
        {
            try
            {
                var inTypeAssembly = Assembly.Load(typeName);
                var controllers = inTypeAssembly.GetTypes()
                    .Where(type => typeof(ApiController).IsAssignableFrom(type))
                    .Where(method => method.IsPublic)
                    .Select(x => { var str=x.FullName.Split('.'); return str[str.Length-1].Replace("Controller",""); }).ToArray();
                // Routing treats a string constraint as a regular expression that must match the
                // whole controller value, case-insensitively, so "Send|Report" accepts either
                // name. An empty string accepts only an empty controller value, so a route built
                // from "" serves no controller.
                return controllers != null && controllers.Length > 0 ? String.Join("|", controllers) : "";
            }
            catch (Exception ex ) { return ""; }
        }
        /// <summary>
        /// Every route follows the same pattern: a URL prefix plus {controller}/{action}, a
        /// constraint limiting {controller} to the names found in one assembly, a Namespaces token,
        /// and a SessionRouteHandler. Routes are tried in the order they are added, and the first
        /// match wins.
        /// </summary>
        public static void RegisterRoutes(RouteCollection routes)
        {

            // The Namespaces token here is the assembly name itself, not a ".Controllers"
            // namespace as on the other routes.
            var pcPosControllers = GetControllers("Elrarel.Web.PcPos");
            routes.MapHttpRoute(
             name: "PcPosApi",
             routeTemplate: "PcPos/API/{controller}/{action}",
             defaults: new { id = RouteParameter.Optional },
             constraints: new { controller = pcPosControllers }

         ).AddRouteToken("Namespaces", new[] { "Elrarel.Web.PcPos" }).RouteHandler = new SessionRouteHandler();

            var RollCallControllers = GetControllers("Elrarel.Terminals");
            routes.MapHttpRoute(name: "Terminals",
             routeTemplate: "Terminals/API/{controller}/{action}",
             defaults: new { id = RouteParameter.Optional },
             constraints: new { controller = RollCallControllers }
         ).AddRouteToken("Namespaces", new[] { "Elrarel.Terminals.Controllers" }).RouteHandler = new SessionRouteHandler();

            var smsControllers = GetControllers("Elrarel.SMS");
            routes.MapHttpRoute(
                name: "Sms",
                routeTemplate: "Sms/API/{controller}/{action}",
                defaults: new { id = RouteParameter.Optional },
                constraints: new { controller = smsControllers }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.SMS.Controllers" }).RouteHandler = new SessionRouteHandler();

            var swaggerControllers = GetControllers("Elrarel.Web.Swagger");
            routes.MapHttpRoute(
                name: "Swagger",
                routeTemplate: "Elrarel/API/{controller}/{action}",
                defaults: new { id = RouteParameter.Optional },
                constraints: new { controller = swaggerControllers }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.Web.Swagger" }).RouteHandler = new SessionRouteHandler();


            var companiesControllers = GetControllers("Elrarel.Companies");
            routes.MapHttpRoute(
                name: "Companies",
                routeTemplate: "Companies/API/{controller}/{action}",
                defaults: new { id = RouteParameter.Optional },
                constraints: new { controller = companiesControllers }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.Companies.Controllers" }).RouteHandler = new SessionRouteHandler();

            var trafficLicensesControllers = GetControllers("Elrarel.TrafficLicenses");
            routes.MapHttpRoute(
                name: "TrafficLicenses",
                routeTemplate: "TrafficLicenses/API/{controller}/{action}",
                defaults: new { id = RouteParameter.Optional },
                constraints: new { controller = trafficLicensesControllers }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.TrafficLicenses.Controllers" }).RouteHandler = new SessionRouteHandler();

            var ValsaVanAPIProxyControllers = GetControllers("Elrarel.ValsaVanAPIProxy");
            routes.MapHttpRoute(
                name: "ValsaVanAPIProxy",
                routeTemplate: "DesktopModules/ValsaVanAPIProxy/API/{controller}/{action}",
                defaults: new { id = RouteParameter.Optional },
                constraints: new { controller = ValsaVanAPIProxyControllers }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.ValsaVanAPIProxy.Controllers" }).RouteHandler = new SessionRouteHandler();


            var paymentControllers = GetControllers("Elrarel.Payment");
            routes.MapHttpRoute(
                name: "Payment",
                routeTemplate: "Payment/API/{controller}/{action}",
                defaults: new { id = RouteParameter.Optional },
                constraints: new { controller = paymentControllers }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.Payment.Controllers" }).RouteHandler = new SessionRouteHandler();


            var serviceManagerControllers = GetControllers("Elrarel.ServiceManager");
            routes.MapHttpRoute(
                name: "ServiceManager",
                routeTemplate: "ServiceManager/API/{controller}/{action}",
                defaults: new { id = RouteParameter.Optional },
                constraints: new { controller = serviceManagerControllers }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.ServiceManager.Controllers" }).RouteHandler = new SessionRouteHandler();

            // This route and the next one use a fixed controller name instead of scanning an
            // assembly, so each accepts only that one controller.
            routes.MapHttpRoute(
                name: "USSD",
                routeTemplate: "DesktopModules/ElrarelServices/API/{controller}/{action}",
                defaults: new { id = RouteParameter.Optional },
                constraints: new { controller = "Office" }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.Vouchers.Old.Controllers" }).RouteHandler = new SessionRouteHandler();

            routes.MapHttpRoute(
             name: "Voucher",
             routeTemplate: "Vouchers/API/{controller}/{action}",
             defaults: new { id = RouteParameter.Optional },
             constraints: new { controller = "Voucher" }
         ).AddRouteToken("Namespaces", new[] { "Elrarel.Vouchers.Controllers" }).RouteHandler = new SessionRouteHandler();


            var controllers = GetControllers("Elrarel.Web.Controllers");
            routes.MapHttpRoute("ElrarelServices",
                "CoreServices/API/{controller}/{action}",
                new { id = RouteParameter.Optional },
                new { controller = controllers }
                ).AddRouteToken("Namespaces", new[] { "Elrarel.Web.Controllers" }).RouteHandler = new SessionRouteHandler();

            var motorcycleControllers = GetControllers("Elrarel.MotorcycleProxy");
            routes.MapHttpRoute(
               name: "MotorcycleProxy",
               routeTemplate: "DesktopModules/MotorcycleProxy/API/{controller}/{action}",
               defaults: new { id = RouteParameter.Optional },
               constraints: new { controller = motorcycleControllers }
           ).AddRouteToken("Namespaces", new[] { "Elrarel.MotorcycleProxy.Controllers" }).RouteHandler = new SessionRouteHandler();

            var weighBridgeControllers = GetControllers("Elrarel.Weighbridge");
            routes.MapHttpRoute(
               name: "Weighbridge",
               routeTemplate: "Weighbridge/API/{controller}/{action}",
               defaults: new { id = RouteParameter.Optional },
               constraints: new { controller = weighBridgeControllers }
           ).AddRouteToken("Namespaces", new[] { "Elrarel.Weighbridge.Controllers" }).RouteHandler = new SessionRouteHandler();

            var mapProvidersControllers = GetControllers("Elrarel.Map");
            routes.MapHttpRoute("mapProviders",
               "Map/API/{controller}/{action}",
               new { id = RouteParameter.Optional },
               new { controller = mapProvidersControllers }
               ).AddRouteToken("Namespaces", new[] { "Elrarel.Map.Controllers" }).RouteHandler = new SessionRouteHandler();


            var utcmsControllers = GetControllers("Elrarel.Utcms");
            routes.MapHttpRoute(
                name: "Utcms",
                routeTemplate: "Utcms/API/{controller}/{action}",
                defaults: new { id = RouteParameter.Optional },
                constraints: new { controller = utcmsControllers }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.Utcms.Controllers" }).RouteHandler = new SessionRouteHandler();

            // Assembly.Load takes the exact assembly name, so this scan covers only
            // Elrarel.Utcms.CartableServices and none of the types counted by the Utcms route
            // above.
            var utcmsCartableControllers = GetControllers("Elrarel.Utcms.CartableServices");
            routes.MapHttpRoute(
                name: "UtcmsCartable",
                routeTemplate: "UtcmsCartable/API/{controller}/{action}",
                defaults: new { id = RouteParameter.Optional },
                constraints: new { controller = utcmsCartableControllers }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.Utcms.CartableServices.Controllers" }).RouteHandler = new SessionRouteHandler();

            var sippadControllers = GetControllers("Elrarel.Sipaad");
            routes.MapHttpRoute(
                name: "Sippad",
                routeTemplate: "Sippad/API/{controller}/{action}",
                defaults: new { id = RouteParameter.Optional },
                constraints: new { controller = sippadControllers }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.Sipaad.Controllers" }).RouteHandler = new SessionRouteHandler();

            var trafficControllers = GetControllers("Elrarel.Traffic");
            routes.MapHttpRoute(
                name: "Traffic",
                routeTemplate: "Traffic/API/{controller}/{action}",
                defaults: new { id = RouteParameter.Optional },
                constraints: new { controller = trafficControllers }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.Traffic.Controllers" }).RouteHandler = new SessionRouteHandler();


            // This template has no module prefix, so any two-segment path under "API/" reaches it
            // as long as the controller name is one found in Elrarel.ProxyServices.
            var ProxyServicesControllers = GetControllers("Elrarel.ProxyServices");
            routes.MapHttpRoute(name: "ProxyServices",
                              routeTemplate: "API/{controller}/{action}",
                              defaults: new { id = RouteParameter.Optional },
                              constraints: new { controller = ProxyServicesControllers }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.ProxyServices.Controllers" }).RouteHandler = new SessionRouteHandler();



            // The assembly name, URL prefix and namespace token all come from
            // SystemSettings.Customize. A value of "X" gives assembly "Elrarel.Customize.X",
            // template "XCustomize/API/{controller}/{action}" and namespace
            // "Elrarel.Customize.X.Controllers". If that assembly is absent, the constraint is ""
            // and the route matches nothing.
            var customizeBaseControllers = GetControllers("Elrarel.Customize." + SystemSettings.Customize);
            routes.MapHttpRoute(name: "Customize",
                              routeTemplate:  SystemSettings.Customize + "Customize/API/{controller}/{action}",
                              defaults: new { id = RouteParameter.Optional },
                              constraints: new { controller = customizeBaseControllers }
            ).AddRouteToken("Namespaces", new[] { "Elrarel.Customize." + SystemSettings.Customize + ".Controllers" }).RouteHandler = new SessionRouteHandler();
        }


        protected void Application_Start(object sender, EventArgs e)
        {
            BundleConfig.RegisterBundles(BundleTable.Bundles);

            // The counter must exist before any session starts, because Session_Start unboxes it
            // with an (int) cast, and a missing entry would throw there.
            Application["OnlineUsers"] = 0;

            RegisterRoutes(RouteTable.Routes);

            GlobalConfiguration.Configuration.Formatters.JsonFormatter.SerializerSettings.ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore;


            // These binders handle action parameters declared as the listed nullable types, so a
            // literal "null" or a non-string value binds to null instead of failing.
            GlobalConfiguration.Configuration.BindParameter(typeof(int?), new NullableModelBinder<int>());
            GlobalConfiguration.Configuration.BindParameter(typeof(int?), new NullableModelBinder<int>());
            GlobalConfiguration.Configuration.BindParameter(typeof(long?), new NullableModelBinder<long>());
            GlobalConfiguration.Configuration.BindParameter(typeof(decimal?), new NullableModelBinder<decimal>());
            GlobalConfiguration.Configuration.BindParameter(typeof(DateTime?), new NullableModelBinder<DateTime>());
            // Configure runs this callback and then initializes the configuration, so formatter
            // and filter changes must be made inside it to take effect.
            GlobalConfiguration.Configure(config =>
            {
                // remove OWIN authentication
                config.SuppressDefaultHostAuthentication();

                // Add JWT bearer authentication into the pipeline
                config.Filters.Add(new HostAuthenticationFilter("JWT"));
                // Requests are authenticated by whichever of these two host authentication types
                // is present, once default host authentication has been suppressed.
                config.Filters.Add(new HostAuthenticationFilter("ApplicationCookie"));



                var jsonFormatter = config.Formatters.JsonFormatter;
                // With reference preservation off and loops ignored, a repeated object in a cyclic
                // graph is left out instead of written as a $ref or causing a serialization error.
                jsonFormatter.SerializerSettings.PreserveReferencesHandling = Newtonsoft.Json.PreserveReferencesHandling.None;
                jsonFormatter.SerializerSettings.ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore;
                jsonFormatter.SerializerSettings.Converters.Add(new JalaliDateTimeConverter());
                // Once the XML formatter is gone, JSON is the only formatter left that can write
                // responses, whatever the Accept header asks for.
                config.Formatters.Remove(config.Formatters.XmlFormatter);
                // Non-nullable DateTime parameters bind through CurrentCultureDateTimeAPI, which
                // parses in the thread culture, set to fa-IR for each request in
                // Application_BeginRequest.
                config.BindParameter(typeof(DateTime), new CurrentCultureDateTimeAPI());

                config.Formatters.JsonFormatter.SerializerSettings.ContractResolver = VisionContractResolver.Instance;
                config.EnableCors();
                config.Formatters.JsonFormatter.SerializerSettings.ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore;
            });


            // Both calls block until done, so the application does not start serving until they
            // finish, in this order. GetAwaiter().GetResult() rethrows the original exception,
            // which makes Application_Start fail.
            CoreHandlerService.PassCertificateValidationAsync().GetAwaiter().GetResult();

            CoreHandlerService.LoadSystemParamsAsync().GetAwaiter().GetResult();


        }





        private void Session_Start(object sender, EventArgs e)
        {
            // The lock makes the read, increment and write a single step, so two sessions starting
            // at once cannot both read the same count and lose an increment.
            Application.Lock();
            Application["OnlineUsers"] = (int)Application["OnlineUsers"] + 1;

            // The agent type is read from the request that started the session and stored once for
            // that session.
            SessionManager.ClientAgentType = setClientAgentType();
            Application.UnLock();
        }

        /// <summary>
        /// ASP.NET raises Session_End only for in-process session state, so with other session
        /// modes the counter is never decremented.
        /// </summary>
        private void Session_End(object sender, EventArgs e)
        {
            Application.Lock();
            Application["OnlineUsers"] = (int)Application["OnlineUsers"] - 1;
            Application.UnLock();

        }

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {
            //This method occurs for EVERY request that browser Request
            var cultureInfo = new System.Globalization.CultureInfo("fa-IR");

            // The helper is applied to the new culture before it is assigned, so the thread gets
            // the adjusted options. Only CurrentCulture is set; CurrentUICulture is left
            // unchanged.
            PersianCultureHelper.SetPersianOptions(cultureInfo);

            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;

        }
        /// <summary>
        /// A missing or blank User-Agent becomes "", which gives Browser. Contains is
        /// case-sensitive, so "Mozilla/5.0 elrarelapp" gives ElrarelAPP while "ElrarelApp" gives
        /// Browser.
        /// </summary>
        private ClientAgentTypesEnums setClientAgentType()
        {
            var agentType = (Request.Headers["User-Agent"]).IsNullOrEmptyOrWhiteSpace() ? "" : Request.Headers["User-Agent"];
            if (agentType.Contains("elrarelapp"))
                return ClientAgentTypesEnums.ElrarelAPP;
            return ClientAgentTypesEnums.Browser;

        }
    }


    /// <summary>
    /// Binds DateTime action parameters using the current thread culture. It returns false only
    /// when the request carries no value under the parameter's name.
    /// </summary>
    public class CurrentCultureDateTimeAPI : IModelBinder
    {
        public bool BindModel(HttpActionContext actionContext, ModelBindingContext bindingContext)
        {
            ValueProviderResult valueResult = bindingContext.ValueProvider.GetValue(
                bindingContext.ModelName);
            if (valueResult == null)
            {
                return false;
            }

            // Only string input is rewritten. The converted text is wrapped in a new
            // ValueProviderResult so that ConvertTo parses the rewritten value with the current
            // culture.
            if (valueResult.RawValue is string)
            {
                var result = valueResult.RawValue as string;
                result = result.ToEnglishNumbers();
                valueResult = new ValueProviderResult(result, result, CultureInfo.CurrentCulture);
            }
            // A string that cannot be parsed as a date makes ConvertTo throw; it does not return
            // false.
            var date = valueResult.ConvertTo(typeof(DateTime), CultureInfo.CurrentCulture);
            
            bindingContext.Model = date;
            return true;
        }
    }
   

    /// <summary>
    /// Binds nullable value-type parameters. A literal "null" and any non-string raw value both
    /// bind to null and return true. A string that Convert.ChangeType cannot convert returns false,
    /// leaving the model unset.
    /// </summary>
    public class NullableModelBinder<T> : IModelBinder where T : struct
    {
        public bool BindModel(HttpActionContext actionContext, ModelBindingContext bindingContext)
        {
            var val = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);
            if (val == null)
                return false;

            object convertedValue = null;

            if (val.RawValue is string)
            {
                var value = (string)val.RawValue;
                value = value.ToEnglishNumbers();
                // The check runs after ToEnglishNumbers and is case-sensitive, so "NULL" falls
                // through to conversion, fails for numeric types and returns false.
                if (value == "null")
                {
                    convertedValue = null;
                }
                else
                {
                    try
                    {
                        // ChangeType parses with the current thread culture. With T = int, "42"
                        // becomes a boxed 42, while "" and "4x2" throw a FormatException, which is
                        // caught below.
                        convertedValue = Convert.ChangeType(value, typeof(T));
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            bindingContext.Model = convertedValue;
            return true;
        }
    }

    public static class RouteToken
    {

        /// <summary>
        /// Creates DataTokens when the route has none, then replaces any earlier value stored under
        /// the same key. It returns the same route so the caller can go on to set RouteHandler in
        /// the same expression.
        /// </summary>
        public static Route AddRouteToken(this Route r, string key, string[] values)
        {

            if (r.DataTokens == null)
            {
                r.DataTokens = new RouteValueDictionary();
            }

            r.DataTokens[key] = values;

            return r;
        }
    }
}
