/*
 * Starts a card payment through the generated sale-service client. It looks up the transaction
 * row, requests a token for the invoice, and on success saves the token on the row and returns
 * form markup that points at the gateway page with the token in its query string. Any failure is
 * returned as an unsuccessful ServiceResult.
 */
using Elrarel.Payment.WebProviders.ParsianPGWSalePaymentServices;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using System;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Payment.WebProviders.Pec
{
    /// <summary>
    /// درگاه پرداخت پارسیان (تاپ/پک): توکن از سرویس Sale گرفته می شود و مرورگر با آن به درگاه فرستاده می شود.
    /// تنظیمات: Pec_LoginAccount، Pec_CallBackUrl، Pec_PgwSite و endpoint سرویس ParsianPGWSalePaymentServices.SaleServiceSoap
    /// </summary>
    public class PecService
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task<ServiceResult> PayAsync(long invoiceId, int amount, long mobileNumber)
        {
            try
            {
                var db = DbInstance;
                var selectedTransaction = db.Transactions.FirstOrDefault(p => p.TransactionId == invoiceId);
                if (selectedTransaction == null) return ServiceResult.GetUnSuccessful("تراکنش یافت نشد");

                var clientService = new SaleServiceSoapClient();
                // OrderId is the invoice id itself. Originator takes the last ten digits of the
                // long mobile number with a 98 prefix, so 9123456789 gives 989123456789; a leading
                // zero is already lost in the long.
                var response = await clientService.SalePaymentRequestAsync(new ClientSaleRequestData
                {
                    LoginAccount = ConfigurationManager.AppSettings["Pec_LoginAccount"],
                    Amount = amount,
                    OrderId = invoiceId,
                    CallBackUrl = ConfigurationManager.AppSettings["Pec_CallBackUrl"],
                    AdditionalData = "",
                    Originator = "98" + mobileNumber.ToString().Right(10)
                });

                // A missing body or result counts as no reply and marks the row status 3 before
                // returning.
                var result = response?.Body?.SalePaymentRequestResult;
                if (result == null)
                {
                    selectedTransaction.TransactionStatusId = 3;
                    db.SaveChanges();
                    return ServiceResult.GetUnSuccessful("پاسخی از درگاه پرداخت دریافت نشد");
                }
                // Status 0 with a positive token is success. Here the token travels in the URL, so
                // no form fields are passed.
                if (result.Status == 0 && result.Token > 0)
                {
                    var htmlPost = BehPardakht.BehPardakhtService.PrepareHtmlPOSTForm(ConfigurationManager.AppSettings["Pec_PgwSite"] + "?Token=" + result.Token, null);
                    selectedTransaction.RequestId = result.Token.ToString();
                    selectedTransaction.TransactionStatusId = 5;
                    db.SaveChanges();
                    return ServiceResult.GetSuccessful(Elrarel.Web.Share.Const.MESSAGE_SUCCESS, htmlPost);
                }
                // Shows the service's message with its status in parentheses; the row's status is
                // left unchanged.
                return ServiceResult.GetUnSuccessful(result.Message + " (" + result.Status + ")");
            }
            catch (Exception exp)
            {
                return ServiceResult.GetUnSuccessful("Error: " + exp.Message);
            }
        }
    }
}
