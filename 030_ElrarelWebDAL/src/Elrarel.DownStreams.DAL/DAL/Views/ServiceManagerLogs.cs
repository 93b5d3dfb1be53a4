/*
 * Holds one log entry for a job's method execution. It records the job's identity and type, the
 * method and action method with their parameters and JSON main parameter, when it ran, whether it
 * succeeded, and exception details as a friendly message plus JSON.
 */
using System;

namespace Elrarel.Web.DAL
{

    public  class ServiceManagerLogs
    {
        public long Id { get; set; }
        public Nullable<long> JobId { get; set; }
        public string JobName { get; set; }
        public Nullable<System.DateTime> JobCreateDateTime { get; set; }
        public string JobType { get; set; }
        public Nullable<int> MethodId { get; set; }
        public string MethodName { get; set; }
        public Nullable<int> ActionMethodId { get; set; }
        public string ActionMethodName { get; set; }
        public string ActionMethodParams { get; set; }
        public string ActionMethodMainParamJson { get; set; }
        public Nullable<System.DateTime> ActionMethodExecuteDateTime { get; set; }
        public string FriendlyName { get; set; }
        /// <summary>
        /// Nullable, so a check such as IsSuccessful == true treats a null as not successful.
        /// </summary>
        public Nullable<bool> IsSuccessful { get; set; }
        public string ExceptionFriendlyMessage { get; set; }
        public string ExceptionJson { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public string CodeMapper { get; set; }
    }
}
