/*
 * Starts card-gateway payments and then verifies, settles or reverses them. BillPayAsync and
 * PayAsync build a token command from app settings and the invoice, then request a token. On
 * result code 0 they turn the returned RefId and the mobile number into an auto-submitting HTML
 * form that posts to the configured gateway page. The three transaction methods take the gateway
 * transaction id and send verify, settle or reverse commands. All methods are static and share
 * only the gateway URL and the merchant configuration id read from app settings.
 */
using Elrarel.Payment.WebProviders.AsanPardakht.models.bill;
using Elrarel.Payment.WebProviders.AsanPardakht.Moldels.Sale;
using Elrarel.Share;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Elrarel.Payment.WebProviders.AsanPardakht.models.sale;
using Elrarel.Payment.WebProviders.AsanPardakht.models.verify;
using Elrarel.Payment.WebProviders.AsanPardakht.models.reverse;
using Elrarel.Payment.WebProviders.AsanPardakht.models.settle;
using Elrarel.Web.Share;

namespace Elrarel.Payment.WebProviders.AsanPardakht
{
    public class AsanPardakhtService
    {
        /// <summary>
        /// Read once, on first use of the type, and reused by both form-building methods.
        /// </summary>
        private static readonly string GatewayUrl = ConfigurationManager.AppSettings["AsanPardakht_PgwSite"];
        public static async Task<ServiceResult> BillPayAsync(long invoiceId, string billId, string payId, int amount, string mobileNumber)
        {
            // Convert.ToUInt64 throws OverflowException for a negative amount, and nothing in this
            // method catches it.
            var amountInRials = Convert.ToUInt64(amount);
            // The callback carries the invoice id as a query value; for example, a
            // BillCallbackEndPoint of E and invoice 42 give "E?invoiceid=42". A missing
            // MerchantConfigurationId setting converts to 0 here rather than throwing.
            var billCommand = new BillCommand(Convert.ToInt32(ConfigurationManager.AppSettings["MerchantConfigurationId"]),
           Convert.ToInt32(ServiceTypeEnum.Bill), invoiceId, amountInRials, string.Format("{0}?invoiceid={1}",
           ConfigurationManager.AppSettings["BillCallbackEndPoint"], invoiceId), billId, payId);

            var result = await AsanPardakhtIPGResetService.TokenAsync<BillCommand, BillTokenVm>(billCommand);
            // Result code 0 is the only success; any other code returns the gateway's ResMessage
            // as an unsuccessful result.
            if (result.ResCode == 0)
            {
                NameValueCollection nvc = new NameValueCollection();
                nvc.Add("RefId", result.RefId);
                nvc.Add("mobileap", mobileNumber);
                // The form fields are RefId and mobileap; the form string is HTML-decoded before
                // it is placed in the result data.
                string htmpPost = RedirectWithPost.PrepareHtmlPOSTForm(GatewayUrl, nvc);
                return ServiceResult.GetSuccessful(Elrarel.Web.Share.Const.MESSAGE_SUCCESS, System.Web.HttpUtility.HtmlDecode(htmpPost));
            }
            return ServiceResult.GetUnSuccessful(result.ResMessage);
        }

        public static async Task<ServiceResult> PayAsync(long invoiceId, int amount, string mobileNumber)
        {
            long localInvoiceID = invoiceId;
            var amountInRials = Convert.ToUInt64(amount);
            // Same shape as the bill command but with the sale service type, the CallbackEndPoint
            // setting and the query key "invoiceID"; for example, invoice 42 gives
            // "E?invoiceID=42".
            var paymentToken = new SaleCommand(Convert.ToInt32(ConfigurationManager.AppSettings["MerchantConfigurationId"]),
                Convert.ToInt32(ServiceTypeEnum.Sale), localInvoiceID, amountInRials,
                string.Format("{0}?invoiceID={1}", ConfigurationManager.AppSettings["CallbackEndPoint"], localInvoiceID), string.Empty);
            // For this customization the command is rebuilt with one settlement portion carrying
            // the whole amount, so the command built above is discarded.
            if (SystemSettings.Customize == Elrarel.Web.Share.Enums.CustomizeEnums.Calsara)
            {
                List<SettlementPortion> settlementPortionLst = new List<SettlementPortion>();

                // The portion amount is the original int amount, so numerically it equals
                // amountInRials.
                settlementPortionLst.Add(new SettlementPortion { iban = "IR000000000000000000000000", amountInRials = amount, paymentId = "0", });
                paymentToken = new SaleCommand(Convert.ToInt32(ConfigurationManager.AppSettings["MerchantConfigurationId"]),
               Convert.ToInt32(ServiceTypeEnum.Sale), localInvoiceID, amountInRials,
               string.Format("{0}?invoiceID={1}", ConfigurationManager.AppSettings["CallbackEndPoint"], localInvoiceID), string.Empty, "0", settlementPortionLst);
            }
            var result = await AsanPardakhtIPGResetService.TokenAsync<SaleCommand, SaleTokenVm>(paymentToken);
            if (result.ResCode == 0)
            {
                NameValueCollection nvc = new NameValueCollection();
                nvc.Add("RefId", result.RefId);
                nvc.Add("mobileap", mobileNumber);
                string htmpPost = RedirectWithPost.PrepareHtmlPOSTForm(GatewayUrl, nvc);
                return ServiceResult.GetSuccessful(Elrarel.Web.Share.Const.MESSAGE_SUCCESS, System.Web.HttpUtility.HtmlDecode(htmpPost));
            }
            return ServiceResult.GetUnSuccessful(result.ResMessage);
        }

        #region pyment flow methods
        public static async Task<ServiceResult> VetifyTransactionAsync(long? payGateTranId)
        {
            // Null, zero or negative ids stop before any gateway call; the positive check also
            // keeps the string-to-UInt64 conversion below from failing.
            if (payGateTranId == null || payGateTranId.Value < 1)
                return ServiceResult.GetUnSuccessful("شماره پیگیری تراکنش وجود ندارد");

            var verifyCommand = new VerifyCommand
            {
                merchantConfigurationId = int.Parse(ConfigurationManager.AppSettings["MerchantConfigurationId"]),
                payGateTranId = Convert.ToUInt64(payGateTranId.Value.ToString()),
            };

            var verifyRes = await AsanPardakhtIPGResetService.VerifyTrxAsync(verifyCommand);
            if (verifyRes.ResCode == 0)
            {
                return ServiceResult.GetSuccessful(Elrarel.Web.Share.Const.MESSAGE_SUCCESS);
            }
            // Both outcomes come back through GetSuccessful. A nonzero code differs only in
            // carrying the gateway's message and the whole response as data, so callers must
            // inspect that data to tell the two cases apart.
            return ServiceResult.GetSuccessful(verifyRes.ResMessage.ToString(), verifyRes);
        }

        public static async Task<ServiceResult> SettleTransactionAsync(long? payGateTranId)
        {
            if (payGateTranId == null || payGateTranId.Value < 1)
                return ServiceResult.GetUnSuccessful("شماره پیگیری تراکنش وجود ندارد");

            ulong payGateTranIdInt = Convert.ToUInt64(payGateTranId.Value.ToString());
            int merchantConfigurationId = int.Parse(ConfigurationManager.AppSettings["MerchantConfigurationId"]);
            var settleCommand = new SettleCommand
            {
                merchantConfigurationId = merchantConfigurationId,
                payGateTranId = payGateTranIdInt
            };
            // Settlement follows the same check, build and call steps as verification.
            var settleRes = await AsanPardakhtIPGResetService.SettleTrxAsync(settleCommand);
            if (settleRes.ResCode == 0)
            {
                return ServiceResult.GetSuccessful("ستل موفق با نتیجه موفق");
            }
            // As in verification, a nonzero code still returns a successful result, with settleRes
            // attached as data.
            return ServiceResult.GetSuccessful(settleRes.ResMessage.ToString(), settleRes);
        }

        public static async Task<ServiceResult> ReversalTransactionAsync(long? payGateTranId)
        {
            if (payGateTranId == null || payGateTranId.Value < 1)
                return ServiceResult.GetUnSuccessful("شماره پیگیری تراکنش وجود ندارد");

            var reversalrCommand = new ReverseCommand
            {
                merchantConfigurationId = int.Parse(ConfigurationManager.AppSettings["MerchantConfigurationId"]),
                payGateTranId = Convert.ToUInt64(payGateTranId.Value.ToString()),
            };
            var reversalRes = await AsanPardakhtIPGResetService.ReverseTrxAsync(reversalrCommand);
            if (reversalRes.ResCode == 0)
            {
                // The success text is the same one SettleTransactionAsync returns.
                return ServiceResult.GetSuccessful("ستل موفق با نتیجه موفق");
            }
            return ServiceResult.GetSuccessful(reversalRes.ResMessage.ToString(), reversalRes);
        }
        #endregion
    }
}
