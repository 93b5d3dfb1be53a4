/*
 * Starts a card payment. It loads the transaction row by invoice id, posts a token request with an
 * authentication envelope to the gateway's REST endpoint, and on success saves the token on the
 * row and returns form markup that sends the browser to the gateway. Failures come back as
 * unsuccessful ServiceResults rather than as exceptions.
 */
using Elrarel.Payment.WebProviders.IranKish.Models;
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

namespace Elrarel.Payment.WebProviders.IranKish
{
    /// <summary>
    /// درگاه پرداخت ایران کیش (نسخه 3): توکن با REST و پاکت احراز هویت گرفته می شود و مرورگر با فرم POST به درگاه فرستاده می شود.
    /// تنظیمات: HttpClient.IranKish.BaseAddress، IranKish_TerminalId، IranKish_AcceptorId، IranKish_PassPhrase،
    /// IranKish_PublicKey، IranKish_CallBackUrl، IranKish_PgwSite
    /// </summary>
    public class IranKishService
    {
        /// <summary>
        /// Every read of this property builds a new context, so PayAsync keeps one in a local and
        /// does every query and save through it.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task<ServiceResult> PayAsync(long invoiceId, int amount, string mobileNumber)
        {
            try
            {
                var db = DbInstance;
                var selectedTransaction = db.Transactions.FirstOrDefault(p => p.TransactionId == invoiceId);
                if (selectedTransaction == null) return ServiceResult.GetUnSuccessful("تراکنش یافت نشد");

                var terminalId = ConfigurationManager.AppSettings["IranKish_TerminalId"];
                // A blank mobile number sends no preservation id; otherwise the last ten
                // characters get a 98 prefix, so 09123456789 becomes 989123456789. The timestamp
                // is in UTC Unix seconds.
                var tokenRequest = new IranKishTokenRequestModel
                {
                    request = new IranKishRequestModel
                    {
                        acceptorId = ConfigurationManager.AppSettings["IranKish_AcceptorId"],
                        amount = amount,
                        cmsPreservationId = mobileNumber.IsNullOrEmptyOrWhiteSpace() ? null : "98" + mobileNumber.Right(10),
                        requestId = invoiceId.ToString(),
                        requestTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                        revertUri = ConfigurationManager.AppSettings["IranKish_CallBackUrl"],
                        terminalId = terminalId,
                        transactionType = TransactionType.Purchase
                    },
                    authenticationEnvelope = IranKishEnvelope.Create(terminalId, ConfigurationManager.AppSettings["IranKish_PassPhrase"],
                        amount, ConfigurationManager.AppSettings["IranKish_PublicKey"])
                };
                var client = HttpClientFactoryManager.GetHttpClient("IranKish");
                var response = await client.PostAsync("api/v3/tokenization/make", new StringContent(JsonConvert.SerializeObject(tokenRequest), Encoding.UTF8, "application/json"));
                // A non-success HTTP status is treated like no reply at all, as is an empty body;
                // a body that is not valid JSON throws and ends in the catch.
                var result = response.IsSuccessStatusCode
                    ? JsonConvert.DeserializeObject<IranKishTokenResponseModel>(await response.Content.ReadAsStringAsync())
                    : null;

                if (result == null)
                {
                    // Status 3 is written only in this no-reply case; a declined token or an
                    // exception leaves the row as it was.
                    selectedTransaction.TransactionStatusId = 3;
                    db.SaveChanges();
                    return ServiceResult.GetUnSuccessful("پاسخی از درگاه پرداخت دریافت نشد");
                }
                // Accepted only when all three hold; for example, status true with code "00" but
                // no result object falls through to the failure message.
                if (result.status && result.responseCode == "00" && result.result != null)
                {
                    NameValueCollection param = new NameValueCollection { { "tokenIdentity", result.result.token } };
                    var htmlPost = BehPardakht.BehPardakhtService.PrepareHtmlPOSTForm(ConfigurationManager.AppSettings["IranKish_PgwSite"], param);
                    // The token is stored as RequestId and the row moves to status 5; both are
                    // saved before the form markup is returned as the result data.
                    selectedTransaction.RequestId = result.result.token;
                    selectedTransaction.TransactionStatusId = 5;
                    db.SaveChanges();
                    return ServiceResult.GetSuccessful(Elrarel.Web.Share.Const.MESSAGE_SUCCESS, htmlPost);
                }
                return ServiceResult.GetUnSuccessful(result.description + " (" + result.responseCode + ")");
            }
            catch (Exception exp)
            {
                // Exceptions are not logged here; only their message reaches the caller.
                return ServiceResult.GetUnSuccessful("Error: " + exp.Message);
            }
        }
    }
}
