// Stand-in for Microsoft.Owin.Host.SystemWeb's OwinHttpModule (package not served here): the
// System.Web host of the OWIN pipeline. Register it in Web.config:
//   system.webServer/modules: <add name="Owin" type="Microsoft.Owin.Host.SystemWeb.OwinHttpModule, Elrarel.Stubs.Owin" />
//   system.web/httpModules:   <add name="Owin" type="Microsoft.Owin.Host.SystemWeb.OwinHttpModule, Elrarel.Stubs.Owin" />
//
// Startup class, found once per application:
//   1. appSetting "owin:appStartup" = "Namespace.Type" or "Namespace.Type, Assembly" if present
//      ("false" turns the module off, like appSetting "owin:AutomaticAppStartup" = "false");
//   2. else the one public class named "Startup" with a public Configuration(IAppBuilder) method in the
//      assembly of the web application's Global.asax class (the HttpApplication subclass).
// Its Configuration(IAppBuilder) runs once, at the first module Init. If it fails, or no Startup is
// found, every request fails with that error (as Katana does), rather than running unauthenticated.
//
// Per request: AuthenticateRequest -> Active authentication middleware set the user;
// PostAcquireRequestState (async) -> the chain runs (proxy rules, Hangfire dashboard, ...); a request
// a middleware answered is completed there; PostRequestHandlerExecute / PreSendRequestHeaders /
// EndRequest -> sign-in/sign-out cookies are written, once. "host.OnAppDisposing" is cancelled when
// the hosting environment stops the application or the AppDomain unloads.
using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Hosting;
using Elrarel.Stubs.Owin.Host;
using Owin;

namespace Microsoft.Owin.Host.SystemWeb
{
    public sealed class OwinHttpModule : IHttpModule
    {
        private static readonly object StartLock = new object();
        private static bool _started;
        private static OwinPipeline _pipeline;
        private static Exception _startupError;

        public void Init(HttpApplication application)
        {
            EnsureStarted(application);
            if (_pipeline == null && _startupError == null)
                return; // turned off by appSetting

            application.AuthenticateRequest += OnAuthenticateRequest;
            application.AddOnPostAcquireRequestStateAsync(BeginInvoke, EndInvoke);
            application.PreRequestHandlerExecute += OnPreRequestHandlerExecute;
            application.PostRequestHandlerExecute += OnApplyResponse;
            application.PreSendRequestHeaders += OnApplyResponse;
            application.EndRequest += OnApplyResponse;
        }

        public void Dispose()
        {
        }

        /// <summary>The Startup type the module chose (for diagnostics and tests), or null.</summary>
        public static Type StartupType { get; private set; }

        private static void EnsureStarted(HttpApplication application)
        {
            if (_started)
                return;
            lock (StartLock)
            {
                if (_started)
                    return;
                try
                {
                    var startupType = FindStartupType(application.GetType());
                    if (startupType != null)
                    {
                        var builder = new AppBuilder();
                        RunConfiguration(startupType, builder);
                        RegisterShutdown(builder);
                        _pipeline = builder.Build();
                        StartupType = startupType;
                    }
                }
                catch (Exception ex)
                {
                    _startupError = ex is TargetInvocationException tie && tie.InnerException != null ? tie.InnerException : ex;
                }
                _started = true;
            }
        }

        internal static Type FindStartupType(Type applicationType)
        {
            var setting = ConfigurationManager.AppSettings["owin:appStartup"];
            if (string.Equals(ConfigurationManager.AppSettings["owin:AutomaticAppStartup"], "false", StringComparison.OrdinalIgnoreCase)
                && string.IsNullOrWhiteSpace(setting))
                return null;
            if (!string.IsNullOrWhiteSpace(setting))
            {
                setting = setting.Trim();
                if (string.Equals(setting, "false", StringComparison.OrdinalIgnoreCase))
                    return null;
                var type = Type.GetType(setting, false);
                if (type == null && !setting.Contains(","))
                {
                    type = AppDomain.CurrentDomain.GetAssemblies()
                        .Select(a => a.GetType(setting, false))
                        .FirstOrDefault(t => t != null);
                }
                if (type == null)
                    throw new EntryPointNotFoundException("The OWIN startup type '" + setting + "' named by appSetting owin:appStartup was not found.");
                return type;
            }

            // the assembly of Global.asax's class: ASP.global_asax derives from it
            var appType = applicationType;
            while (appType != null && appType.BaseType != typeof(HttpApplication) && appType.BaseType != null)
                appType = appType.BaseType;
            var assembly = appType?.Assembly;
            if (assembly == null || appType == typeof(HttpApplication))
                throw new EntryPointNotFoundException("No OWIN startup: set appSetting owin:appStartup (no Global.asax class to search).");
            var candidates = SafeGetTypes(assembly)
                .Where(t => t.IsClass && t.IsPublic && t.Name == "Startup" && FindConfigurationMethod(t) != null)
                .ToList();
            if (candidates.Count == 1)
                return candidates[0];
            throw new EntryPointNotFoundException(candidates.Count == 0
                ? "No class named Startup with Configuration(IAppBuilder) in " + assembly.GetName().Name + ": set appSetting owin:appStartup."
                : "Several Startup classes in " + assembly.GetName().Name + " (" + string.Join(", ", candidates.Select(c => c.FullName)) + "): set appSetting owin:appStartup.");
        }

        private static Type[] SafeGetTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null).ToArray();
            }
        }

        private static MethodInfo FindConfigurationMethod(Type type)
            => type.GetMethod("Configuration", BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, new[] { typeof(IAppBuilder) }, null);

        internal static void RunConfiguration(Type startupType, IAppBuilder builder)
        {
            var method = FindConfigurationMethod(startupType)
                         ?? throw new EntryPointNotFoundException("The OWIN startup type " + startupType.FullName + " has no public Configuration(IAppBuilder) method.");
            var instance = method.IsStatic ? null : Activator.CreateInstance(startupType);
            method.Invoke(instance, new object[] { builder });
        }

        private static void RegisterShutdown(AppBuilder builder)
        {
            AppDomain.CurrentDomain.DomainUnload += (s, e) => builder.DisposeApp();
            if (HostingEnvironment.IsHosted)
            {
                try
                {
                    HostingEnvironment.RegisterObject(new ShutdownObject(builder));
                }
                catch (Exception)
                {
                    // the AppDomain unload hook above still stops the app
                }
            }
        }

        private sealed class ShutdownObject : IRegisteredObject
        {
            private readonly AppBuilder _builder;

            public ShutdownObject(AppBuilder builder)
            {
                _builder = builder;
            }

            public void Stop(bool immediate)
            {
                _builder.DisposeApp();
                HostingEnvironment.UnregisterObject(this);
            }
        }

        private static OwinPipeline Pipeline
        {
            get
            {
                if (_startupError != null)
                    throw new HttpException(500, "OWIN startup failed: " + _startupError.Message, _startupError);
                return _pipeline;
            }
        }

        private static void OnAuthenticateRequest(object sender, EventArgs e)
        {
            var application = (HttpApplication)sender;
            Pipeline.Authenticate(new HttpContextWrapper(application.Context));
        }

        private static IAsyncResult BeginInvoke(object sender, EventArgs e, AsyncCallback callback, object state)
        {
            var application = (HttpApplication)sender;
            Task<bool> task;
            try
            {
                task = Pipeline.InvokeAsync(new HttpContextWrapper(application.Context));
            }
            catch (Exception ex)
            {
                var failed = new TaskCompletionSource<bool>();
                failed.SetException(ex);
                task = failed.Task;
            }
            // APM: the callback is always called (Mono's pipeline waits for it even when the work
            // finished inside BeginInvoke); CompletedSynchronously says which case it is.
            if (task.IsCompleted)
            {
                var done = new PipelineAsyncResult(task, application, state, true);
                callback?.Invoke(done);
                return done;
            }
            var result = new PipelineAsyncResult(task, application, state, false);
            task.ContinueWith(_ => callback?.Invoke(result), CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.Default);
            return result;
        }

        private static void EndInvoke(IAsyncResult asyncResult)
        {
            var result = (PipelineAsyncResult)asyncResult;
            var handled = result.Task.GetAwaiter().GetResult();
            if (handled)
            {
                result.Application.Context.Items[HandledKey] = true;
                result.Application.CompleteRequest();
            }
        }

        private const string HandledKey = "Elrarel.Stubs.Owin.Handled";

        // Mono's pipeline does not look at CompleteRequest after an async step that finished later;
        // it does after a PreRequestHandlerExecute handler, so the request's own handler is skipped.
        private static void OnPreRequestHandlerExecute(object sender, EventArgs e)
        {
            var application = (HttpApplication)sender;
            if (application.Context?.Items[HandledKey] is bool handled && handled)
                application.CompleteRequest();
        }

        private static void OnApplyResponse(object sender, EventArgs e)
        {
            var application = (HttpApplication)sender;
            var context = application.Context;
            if (context == null || _pipeline == null)
                return;
            try
            {
                _pipeline.ApplyResponse(new HttpContextWrapper(context));
            }
            catch (HttpException)
            {
                // headers already sent: nothing more can be written
            }
        }

        private sealed class PipelineAsyncResult : IAsyncResult
        {
            public PipelineAsyncResult(Task<bool> task, HttpApplication application, object state, bool completedSynchronously)
            {
                Task = task;
                Application = application;
                AsyncState = state;
                CompletedSynchronously = completedSynchronously;
            }

            public Task<bool> Task { get; }
            public HttpApplication Application { get; }
            public object AsyncState { get; }
            public WaitHandle AsyncWaitHandle => ((IAsyncResult)Task).AsyncWaitHandle;
            public bool CompletedSynchronously { get; }
            public bool IsCompleted => Task.IsCompleted;
        }
    }
}
