/*
 * Holds one billing record as plain properties: an int key plus nullable numbers, dates, flags and
 * strings, so any field but the key can stay unset.
 */
#region

using System;

#endregion

namespace Elrarel.Web.DAL
{
    public class FennodexBillingLog
    {
        public int FennodexBillingLogId { get; set; }
        public int? id { get; set; }
        public DateTime? billDate { get; set; }
        public int? plateNo { get; set; }
        public int? amount { get; set; }
        public string trackId { get; set; }
        public int? billNumber { get; set; }
        public int? payType { get; set; }
        public string trackingCode { get; set; }
        /// <summary>
        /// isDone and isCanceled are independent bool? values, so a row can be both, neither, or
        /// null in either.
        /// </summary>
        public bool? isDone { get; set; }
        public bool? isCanceled { get; set; }
        public int? applicantPaymentId { get; set; }
        public int? applicantId { get; set; }
        public int? businessApplicantId { get; set; }
        public string description { get; set; }
        public DateTime? createDate { get; set; }
        public string CodeMapper { get; set; }
    }
}
