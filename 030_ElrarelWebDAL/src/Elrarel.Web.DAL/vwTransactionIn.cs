/*
 * Holds one incoming-transaction row as read/write properties with no behaviour: amount, dates,
 * bill and payment identifiers, tracking values, and bank and merchant codes.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class vwTransactionIn
    {
        public long TransactionId { get; set; }
        public Nullable<long> Amount { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegYear { get; set; }
        public string BillSerial { get; set; }
        public string BillId { get; set; }
        public string PayId { get; set; }
        public string GlobalPaymentServiceTrackingCode { get; set; }
        public Nullable<DateTime> GlobalPaymentServiceLastChange { get; set; }

        public string TransactionSourceTitle { get; set; }
        public Nullable<int> TransactionSourceTypeId { get; set; }

        /// <summary>
        /// These six codes are plain int, so an unset one reads 0 and cannot be told apart from a
        /// real zero.
        /// </summary>
        public int bankId { get; set; }
        public int OrgCode { get; set; }
        public int ComplicationTypeCode { get; set; }
        public int SubordinateCode { get; set; }
        public int SoftwareCode { get; set; }
        public int MerchantConfigurationId { get; set; }
    }
}
