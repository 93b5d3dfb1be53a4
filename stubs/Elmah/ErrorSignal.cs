// Stand-in for ELMAH's ErrorSignal (the Elmah package is not served here). It keeps only what the code calls:
// ErrorSignal.FromContext(HttpContext) / FromCurrentContext() and Raise(Exception). Like ELMAH's ErrorLogModule
// with an XmlFileErrorLog, a raised error is recorded in the application's log (System.Diagnostics.Trace) and,
// when a request context exists, as one XML file per error under ~/App_Data/Elmah (error-{time}-{id}.xml).
using System;
using System.Diagnostics;
using System.IO;
using System.Web;
using System.Xml.Linq;

namespace Elmah
{
    public sealed class ErrorSignal
    {
        private readonly HttpContext context;

        private ErrorSignal(HttpContext context)
        {
            this.context = context;
        }

        public static ErrorSignal FromCurrentContext()
        {
            return FromContext(HttpContext.Current);
        }

        /// <summary>
        /// A null context is accepted here, unlike ELMAH, which throws ArgumentNullException;
        /// FromCurrentContext outside a request then gives a signal whose Raise only writes the
        /// trace line.
        /// </summary>
        public static ErrorSignal FromContext(HttpContext context)
        {
            return new ErrorSignal(context);
        }

        public void Raise(Exception e)
        {
            Raise(e, context);
        }

        /// <summary>
        /// No Raised event fires here: this stub writes the trace line and the XML file itself,
        /// where ELMAH hands the error to Raised subscribers such as ErrorLogModule.
        /// </summary>
        public void Raise(Exception e, HttpContext context)
        {
            if (e == null)
                throw new ArgumentNullException(nameof(e));
            var time = DateTime.UtcNow;
            Trace.TraceError("[ELMAH {0:yyyy-MM-dd HH:mm:ss}Z] {1}", time, e);
            if (context == null)
                return;
            var id = Guid.NewGuid().ToString();
            var error = new XElement("error",
                new XAttribute("errorId", id),
                new XAttribute("host", Environment.MachineName),
                new XAttribute("type", e.GetType().FullName),
                new XAttribute("message", e.Message),
                new XAttribute("source", e.Source ?? ""),
                new XAttribute("detail", e.ToString()),
                new XAttribute("time", time.ToString("o")));
            var request = TryGetRequest(context);
            if (request != null)
                error.Add(new XAttribute("url", request.RawUrl ?? ""));
            if (context.User?.Identity?.Name != null)
                error.Add(new XAttribute("user", context.User.Identity.Name));
            try
            {
                var folder = Path.Combine(HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory, "App_Data", "Elmah");
                Directory.CreateDirectory(folder);
                error.Save(Path.Combine(folder, $"error-{time:yyyy-MM-ddHHmmssZ}-{id}.xml"));
            }
            catch (Exception logError)
            {
                Trace.TraceError("[ELMAH] the error could not be written: {0}", logError.Message);
            }
        }

        private static HttpRequest TryGetRequest(HttpContext context)
        {
            try
            {
                return context.Request;
            }
            catch (HttpException)
            {
                return null;
            }
        }
    }
}
