using System;
using System.Diagnostics;

namespace Elrarel.Web.Share.ExtensionMethods
{
    public static class ExceptionExtensions
    {
        /// <summary>Records the error in the application's log, with the function and job it happened in.</summary>
        public static void ElmahLog(this Exception ex, long fnId = 0, long jobId = 0)
        {
            if (ex == null)
                return;
            Trace.TraceError("[{0:yyyy-MM-dd HH:mm:ss}] FnId={1} JobId={2} {3}", DateTime.Now, fnId, jobId, ex);
        }
    }
}
