/*
 * Records operations to Monitoring and background-job steps to ServiceManagerLogs. The Insert,
 * Update, Delete, Save and Service extensions all go through Log with their operation name, while
 * ServiceJustLog builds its row directly. Both paths end in Write, which opens a fresh context for
 * the single row, saves it and disposes it. The logged object is stored as JSON together with its
 * type name, so any object can be passed.
 */
using System;
using System.Diagnostics;
using System.Web;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;
using Newtonsoft.Json;

namespace Elrarel.Monitoring
{
    /// <summary>
    /// Writes what the program did to the Monitoring table (inserts, updates, deletes, a service's work on a row)
    /// and a background job's steps to ServiceManagerLogs. A log that can't be written never stops the caller.
    /// </summary>
    public static class MonitoringExtensions
    {
        public static void InsertLog(this object data, string userName = null, string devDesc = null)
        {
            Log(data, "Insert", userName, devDesc);
        }

        public static void UpdateLog(this object data, string userName = null, string devDesc = null)
        {
            Log(data, "Update", userName, devDesc);
        }

        public static void DeleteLog(this object data, string userName = null, string devDesc = null)
        {
            Log(data, "Delete", userName, devDesc);
        }

        public static void SaveLog(this object data, ActionTypes actionType, string userName = null)
        {
            Log(data, actionType.ToString(), userName, null);
        }

        /// <summary>
        /// Logged as operation Service with no user name, so Log falls back to the current user;
        /// devCode and errorCategoryId default to 0, not null.
        /// </summary>
        public static void ServiceLog(this object data, long fnId, string devDesc, int? devCode = 0, int? errorCategoryId = 0, long jobId = 0)
        {
            Log(data, "Service", null, devDesc, fnId, jobId, devCode, errorCategoryId);
        }

        /// <summary>
        /// Writes only to ServiceManagerLogs, never to Monitoring, and always marks the step
        /// successful; fnId is stored as text.
        /// </summary>
        public static void ServiceJustLog(this object data, long fnId, long jobId)
        {
            Write(db => db.ServiceManagerLogs.Add(new ServiceManagerLogs
            {
                JobId = jobId,
                JobType = data?.GetType().Name,
                ActionMethodParams = fnId.ToString(),
                ActionMethodMainParamJson = ToJson(data),
                ActionMethodExecuteDateTime = DateTime.Now,
                IsSuccessful = true
            }));
        }

        /// <summary>
        /// The object initializer runs inside Write's try, so a failure while reading the current
        /// user or the Shamsi date is caught too. Outside an HTTP request, Path and RawUrl stay
        /// null.
        /// </summary>
        private static void Log(object data, string operationName, string userName, string devDesc, long? fnId = null, long? jobId = null, int? devCode = null, int? errorCategoryId = null)
        {
            // Read once, so RequestDate and the Shamsi year, month and day describe the same
            // instant, even across midnight.
            var now = DateTime.Now;
            var request = HttpContext.Current?.Request;
            Write(db => db.Monitoring.Add(new Web.DAL.Monitoring
            {
                UserName = userName ?? (CurrentUser.IsAuthenticated ? CurrentUser.CurrentUserInfo.UserName : null),
                OperationName = operationName,
                RequestDate = now,
                RawData = ToJson(data),
                DataType = data?.GetType().FullName,
                Path = request?.Path,
                RawUrl = request?.RawUrl,
                DevCode = devCode,
                DevDesc = devDesc,
                FnId = fnId,
                JobId = jobId,
                ErrorCategoryId = errorCategoryId,
                RegYear = now.ToShamsiYear(),
                RegMonth = now.ToShamsiMonth(),
                RegDay = now.ToShamsiDay()
            }));
        }

        /// <summary>
        /// Each log gets its own context, so a caller's unsaved changes are never saved along with
        /// it; any exception goes to Trace and is dropped.
        /// </summary>
        private static void Write(Action<ElrarelEntities> add)
        {
            try
            {
                using (var db = new ElrarelEntities())
                {
                    add(db);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Monitoring log not written: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Reference loops are skipped so entities that point back to each other still serialize;
        /// if serializing throws, ToString is stored instead.
        /// </summary>
        private static string ToJson(object data)
        {
            try
            {
                return JsonConvert.SerializeObject(data, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore, MaxDepth = 3 });
            }
            catch (Exception)
            {
                return data?.ToString();
            }
        }
    }
}
