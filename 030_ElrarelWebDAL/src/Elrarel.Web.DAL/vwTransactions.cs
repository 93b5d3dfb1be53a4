/*
 * Holds one transaction row in full as independent read/write auto-properties. It covers amount
 * and type, status and success flag, card and reference data, bill and pay identifiers, sender and
 * receiver usernames, global payment service state, discrepancy and service verification results,
 * and the titles that go with the Ids. Nothing derives one member from another or checks them, so
 * Ids and titles, or IsSuccessful and TransactionStatusId, can disagree if filled that way.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class vwTransactions
    {
        public long TransactionId { get; set; }
        public Nullable<long> Amount { get; set; }
        public Nullable<int> TransactionTypeId { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<int> TransactionStatusId { get; set; }
        public string RequestedByUser { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        /// <summary>
        /// Null, true and false are three distinct states, so code that needs a yes/no answer must
        /// decide what null means.
        /// </summary>
        public Nullable<bool> IsSuccessful { get; set; }
        public string Token { get; set; }
        public string PaymentId { get; set; }
        public string MaskedPan { get; set; }
        public string SystemTraceAuditNumbe { get; set; }
        public string RetrievalReferenceNumber { get; set; }
        public string RequestId { get; set; }
        public string AcceptorId { get; set; }
        public string ResponseCode { get; set; }
        public Nullable<long> BillNumber { get; set; }
        public string Description { get; set; }
        public string AcceptorString { get; set; }
        public string NationalCode { get; set; }
        public string FullName { get; set; }
        public Nullable<Guid> TransactionGUID { get; set; }
        public Nullable<int> ProductTypeId { get; set; }
        public Nullable<int> ProductId { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<bool> IsOffline { get; set; }
        public string FromUsername { get; set; }
        public string ToUsername { get; set; }
        public Nullable<int> FnId { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public string MoreDetails { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public string BillId { get; set; }
        public string PayId { get; set; }
        public string BillSerial { get; set; }
        public string PosIP { get; set; }
        public Nullable<int> GlobalPaymentServiceSentStatusId { get; set; }
        public string GlobalPaymentServiceTrackingCode { get; set; }
        public Nullable<DateTime> GlobalPaymentServiceLastChange { get; set; }
        public Nullable<int> GlobalPaymentServiceErrorCode { get; set; }
        public string GlobalPaymentServiceErrorDesc { get; set; }
        public Nullable<int> ProductCount { get; set; }
        /// <summary>
        /// Amount is Nullable&lt;long&gt; but this is Nullable&lt;int&gt;, so copying one into the
        /// other needs an explicit cast, and a value above 2,147,483,647 does not fit here.
        /// </summary>
        public Nullable<int> DiscrepancyAmount { get; set; }
        public string DiscrepancyPayId { get; set; }
        public Nullable<int> VerifyCodeByService { get; set; }
        public string VerifyResultByService { get; set; }
        public Nullable<int> TransactionSourceTypeId { get; set; }
        public string TransactionSourceTitle { get; set; }
        public string TransactionStatuseTitle { get; set; }
        public string ProductTypeTitle { get; set; }
        public string ProductTitle { get; set; }
        /// <summary>
        /// Separate from NationalCode: both are strings, and setting one leaves the other
        /// unchanged.
        /// </summary>
        public string NationalCodeId { get; set; }

    }
}
