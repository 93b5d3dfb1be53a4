/*
 * Holds one payment transaction row: amount, type, status and source ids, user fields, gateway
 * reply values, and bill and pay references. It also records the state of its sending to a global
 * payment service, plus discrepancy and verification results. Every column except the long key is
 * nullable.
 */
#region

using System;

#endregion

namespace Elrarel.Web.DAL
{
    public class Transactions
    {
        public long TransactionId { get; set; }
        /// <summary>
        /// This is long?, wider than the int? DiscrepancyAmount here and FennodexBillingLog.amount.
        /// Moving a value into those needs a cast, which in an unchecked context wraps:
        /// 3,000,000,000 becomes -1,294,967,296.
        /// </summary>
        public long? Amount { get; set; }
        public int? TransactionTypeId { get; set; }
        public DateTime? CreateDate { get; set; }
        public int? ProductTypeId { get; set; }
        public string RequestedByUser { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public int? UserId { get; set; }
        /// <summary>
        /// bool? gives three states, so tests must be written as IsSuccessful == true or similar; a
        /// plain if (IsSuccessful) does not compile.
        /// </summary>
        public bool? IsSuccessful { get; set; }
        public string Token { get; set; }
        public string PaymentId { get; set; }
        public string MaskedPan { get; set; }
        public string SystemTraceAuditNumbe { get; set; }
        public string RetrievalReferenceNumber { get; set; }
        public string RequestId { get; set; }
        public string AcceptorId { get; set; }
        public string ResponseCode { get; set; }
        /// <summary>
        /// BillNumber is a long? while BillSerial, BillId and PayId are strings, so comparing them
        /// needs an explicit conversion.
        /// </summary>
        public long? BillNumber { get; set; }
        public int? ProductId { get; set; }
        public string Description { get; set; }
        public string AcceptorString { get; set; }
        public int? ProductCount { get; set; }
        public bool? IsOffline { get; set; }
        public string FromUsername { get; set; }
        public string ToUsername { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public int? TransactionStatusId { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        public string BillSerial { get; set; }
        public string BillId { get; set; }
        public string PayId { get; set; }
        public string PosIP { get; set; }
        public int? GlobalPaymentServiceSentStatusId { get; set; }
        public string GlobalPaymentServiceTrackingCode { get; set; }
        public DateTime? GlobalPaymentServiceLastChange { get; set; }
        public int? GlobalPaymentServiceErrorCode { get; set; }
        public string GlobalPaymentServiceErrorDesc { get; set; }
        public Guid? TransactionGUID { get; set; }
        public int? FnId { get; set; }
        public string MoreDetails { get; set; }
        public int? DiscrepancyAmount { get; set; }
        public string DiscrepancyPayId { get; set; }
        public int? VerifyCodeByService { get; set; }
        public string VerifyResultByService { get; set; }
        public int? TransactionSourceTypeId { get; set; }

        /// <summary>
        ///     True: برای سیستم های حوزه کاربر این فیلد فقط برای عملیات حذف استفاده می شود
        /// </summary>
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
