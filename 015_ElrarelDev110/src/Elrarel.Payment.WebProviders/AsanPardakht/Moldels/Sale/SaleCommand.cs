/*
 * Builds the token request body for a sale payment. The lowercase property names are serialized as
 * written, so they are the JSON keys the gateway receives. Both constructors stamp localDate from
 * the local clock at construction.
 */
using System;
using System.Collections.Generic;
using Elrarel.Payment.WebProviders.AsanPardakht.models.sale;

namespace Elrarel.Payment.WebProviders.AsanPardakht.Moldels.Sale
{
    /// <summary>
    /// درخواست توکن خرید آسان پرداخت (POST v1/Token)، با تسهیم اختیاری
    /// </summary>
    public class SaleCommand
    {
        /// <summary>
        /// The short form sends paymentId "0" and null settlement portions, which the service's
        /// serializer then leaves out of the JSON.
        /// </summary>
        public SaleCommand(int merchantConfigurationId, int serviceTypeId, long localInvoiceId, ulong amountInRials, string callbackURL, string additionalData)
            : this(merchantConfigurationId, serviceTypeId, localInvoiceId, amountInRials, callbackURL, additionalData, "0", null)
        {
        }

        public SaleCommand(int merchantConfigurationId, int serviceTypeId, long localInvoiceId, ulong amountInRials, string callbackURL, string additionalData, string paymentId, List<SettlementPortion> settlementPortions)
        {
            this.merchantConfigurationId = merchantConfigurationId;
            this.serviceTypeId = serviceTypeId;
            this.localInvoiceId = localInvoiceId;
            this.amountInRials = amountInRials;
            this.callbackURL = callbackURL;
            this.additionalData = additionalData;
            this.paymentId = paymentId;
            this.settlementPortions = settlementPortions;
            // The format gives eight date digits, a space and six time digits. The stamp is taken
            // when the object is built, not when it is sent.
            this.localDate = DateTime.Now.ToString("yyyyMMdd HHmmss");
        }

        public int merchantConfigurationId { get; set; }
        public int serviceTypeId { get; set; }
        public long localInvoiceId { get; set; }
        /// <summary>
        /// The amount is unsigned, so a negative value cannot be carried.
        /// </summary>
        public ulong amountInRials { get; set; }
        public string localDate { get; set; }
        public string additionalData { get; set; }
        public string callbackURL { get; set; }
        public string paymentId { get; set; }
        public List<SettlementPortion> settlementPortions { get; set; }
    }
}
