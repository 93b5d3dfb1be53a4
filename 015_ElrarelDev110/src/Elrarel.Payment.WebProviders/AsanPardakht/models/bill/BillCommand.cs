/*
 * Builds the token request body for a bill payment. The bill and payment ids are not separate
 * properties: they travel as a JSON object inside additionalData. paymentId is fixed at "0".
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Elrarel.Payment.WebProviders.AsanPardakht.models.bill
{
    /// <summary>
    /// درخواست توکن پرداخت قبض آسان پرداخت (POST v1/Token)
    /// </summary>
    public class BillCommand
    {
        public BillCommand(int merchantConfigurationId, int serviceTypeId, long localInvoiceId, ulong amountInRials, string callbackURL, string billId, string payId)
        {
            this.merchantConfigurationId = merchantConfigurationId;
            this.serviceTypeId = serviceTypeId;
            this.localInvoiceId = localInvoiceId;
            this.amountInRials = amountInRials;
            this.callbackURL = callbackURL;
            // Stamped at construction in the same eight-digit date, space, six-digit time format
            // as the sale command.
            this.localDate = DateTime.Now.ToString("yyyyMMdd HHmmss");
            this.paymentId = "0";
            // With billId "123" and payId "456", additionalData becomes
            // {"BillId":"123","PayId":"456"}; a null id is written as JSON null.
            this.additionalData = JsonConvert.SerializeObject(new Dictionary<string, string> { { "BillId", billId }, { "PayId", payId } });
        }

        public int merchantConfigurationId { get; set; }
        public int serviceTypeId { get; set; }
        public long localInvoiceId { get; set; }
        public ulong amountInRials { get; set; }
        public string localDate { get; set; }
        public string additionalData { get; set; }
        public string callbackURL { get; set; }
        public string paymentId { get; set; }
    }
}
