/*
 * Starts a card payment through a REST gateway. It looks up the transaction row, posts a token
 * request keyed by the invoice id, and on success stores the token on the row and returns form
 * markup that posts the token to the gateway page. Failures come back as unsuccessful
 * ServiceResults.
 */
using Elrarel.Payment.WebProviders.Sep.Models;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Core.HttpClientFactory;
using Newtonsoft.Json;
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Elrarel.Payment.WebProviders.Sep
{
    /// <summary>
    /// درگاه اینترنتی سامان (سپ): توکن با REST گرفته می شود و مرورگر با فرم POST به درگاه فرستاده می شود.
    /// تنظیمات: HttpClient.SepIPG.BaseAddress، Sep_TerminalId، Sep_CallBackUrl، Sep_PgwSite
    /// </summary>
    public class SepIPGService
    {
        /// <summary>
        /// Each read makes a new context; PayAsync holds one in a local so that the row it loads is
        /// the row it saves.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task<ServiceResult> PayAsync(long invoiceId, int amount, long mobileNumber)
        {
            try
            {
                var db = DbInstance;
                var selectedTransaction = db.Transactions.FirstOrDefault(p => p.TransactionId == invoiceId);
                if (selectedTransaction == null) return ServiceResult.GetUnSuccessful("تراکنش یافت نشد");

                // ResNum carries the invoice id as text. CellNumber puts a 0 before the last ten
                // digits, so 9123456789 becomes 09123456789.
                var tokenRequest = new SepTokenRequestModel
                {
                    action = "token",
                    TerminalId = ConfigurationManager.AppSettings["Sep_TerminalId"],
                    Amount = amount,
                    ResNum = invoiceId.ToString(),
                    RedirectUrl = ConfigurationManager.AppSettings["Sep_CallBackUrl"],
                    CellNumber = "0" + mobileNumber.ToString().Right(10)
                };
                var client = HttpClientFactoryManager.GetHttpClient("SepIPG");
                var response = await client.PostAsync("onlinepg/onlinepg", new StringContent(JsonConvert.SerializeObject(tokenRequest), Encoding.UTF8, "application/json"));
                // A non-success HTTP status becomes a null result and is handled as no reply;
                // malformed JSON throws into the catch.
                var result = response.IsSuccessStatusCode
                    ? JsonConvert.DeserializeObject<SepTokenResponseModel>(await response.Content.ReadAsStringAsync())
                    : null;

                if (result == null)
                {
                    selectedTransaction.TransactionStatusId = 3;
                    db.SaveChanges();
                    return ServiceResult.GetUnSuccessful("پاسخی از درگاه پرداخت دریافت نشد");
                }
                // Needs status 1 and a non-blank token. Status 1 with an empty token still fails
                // and reports errorDesc and errorCode, which may then be empty.
                if (result.status == 1 && !result.token.IsNullOrEmptyOrWhiteSpace())
                {
                    NameValueCollection param = new NameValueCollection { { "Token", result.token } };
                    var htmlPost = BehPardakht.BehPardakhtService.PrepareHtmlPOSTForm(ConfigurationManager.AppSettings["Sep_PgwSite"], param);
                    // The token and status 5 are saved before the markup is returned.
                    selectedTransaction.RequestId = result.token;
                    selectedTransaction.TransactionStatusId = 5;
                    db.SaveChanges();
                    return ServiceResult.GetSuccessful(Elrarel.Web.Share.Const.MESSAGE_SUCCESS, htmlPost);
                }
                return ServiceResult.GetUnSuccessful(result.errorDesc + " (" + result.errorCode + ")");
            }
            catch (Exception exp)
            {
                // Only the exception message is returned; nothing is logged and the row is
                // unchanged.
                return ServiceResult.GetUnSuccessful("Error: " + exp.Message);
            }
        }
    }
}
