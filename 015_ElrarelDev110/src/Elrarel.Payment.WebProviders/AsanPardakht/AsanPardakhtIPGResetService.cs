/*
 * Calls the payment gateway's REST API. The token, verify, settlement and reverse requests all go
 * through PostAsync, which posts the command as JSON with user and password headers and turns the
 * HTTP status into a result code. TokenAsync reads the token from the reply body only on success.
 * The three transaction calls keep only the code and the message built by ResMessage.
 */
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Elrarel.Payment.WebProviders.AsanPardakht.models.reverse;
using Elrarel.Payment.WebProviders.AsanPardakht.models.settle;
using Elrarel.Payment.WebProviders.AsanPardakht.models.verify;
using Elrarel.Web.Share.Core.HttpClientFactory;
using Newtonsoft.Json;

namespace Elrarel.Payment.WebProviders.AsanPardakht
{
    /// <summary>
    /// سرویس REST درگاه آسان پرداخت (ipgrest): دریافت توکن، تایید، تسویه و برگشت تراکنش.
    /// آدرس از HttpClient.AsanPardakht.BaseAddress و نام کاربری و رمز از AsanPardakht_UserName و AsanPardakht_Password خوانده می شود.
    /// </summary>
    public static class AsanPardakhtIPGResetService
    {
        /// <summary>
        /// A client is taken from the factory by name on each access; the relative URLs below
        /// depend on that client's base address.
        /// </summary>
        private static HttpClient Client => HttpClientFactoryManager.GetHttpClient("AsanPardakht");

        /// <summary>
        /// Null properties are left out of the JSON, so a command with null settlementPortions
        /// sends no such key.
        /// </summary>
        private static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        public static async Task<TVm> TokenAsync<TCmd, TVm>(TCmd command) where TVm : TokenVm, new()
        {
            var reply = await PostAsync("v1/Token", command);
            var result = new TVm { ResCode = reply.resCode, ResMessage = ResMessage(reply.resCode) };
            // On success the body is a JSON string literal, so it is deserialized as a string to
            // remove the quotes; on any other code RefId stays null.
            if (reply.resCode == 0)
                result.RefId = JsonConvert.DeserializeObject<string>(reply.body);
            return result;
        }

        public static Task<TrxResultVm> VerifyTrxAsync(VerifyCommand command)
        {
            return TrxAsync("v1/Verify", command);
        }

        public static Task<TrxResultVm> SettleTrxAsync(SettleCommand command)
        {
            return TrxAsync("v1/Settlement", command);
        }

        public static Task<TrxResultVm> ReverseTrxAsync(ReverseCommand command)
        {
            return TrxAsync("v1/Reverse", command);
        }

        private static async Task<TrxResultVm> TrxAsync(string url, object command)
        {
            var reply = await PostAsync(url, command);
            return new TrxResultVm { ResCode = reply.resCode, ResMessage = ResMessage(reply.resCode) };
        }

        /// <summary>
        /// درگاه نتیجه را با کد HTTP می دهد: 200 یعنی موفق (ResCode صفر) و هر کد دیگر همان کد خطاست
        /// </summary>
        private static async Task<(int resCode, string body)> PostAsync(string url, object command)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(JsonConvert.SerializeObject(command, SerializerSettings), Encoding.UTF8, "application/json")
            };
            request.Headers.Add("usr", ConfigurationManager.AppSettings["AsanPardakht_UserName"]);
            request.Headers.Add("pwd", ConfigurationManager.AppSettings["AsanPardakht_Password"]);
            var response = await Client.SendAsync(request);
            var body = await response.Content.ReadAsStringAsync();
            // A 200 reply gives code 0 and a 400 reply gives 400. The body is returned either way
            // but only TokenAsync reads it, and transport exceptions are not caught.
            return (response.IsSuccessStatusCode ? 0 : (int)response.StatusCode, body);
        }

        private static string ResMessage(int resCode)
        {
            return resCode == 0 ? "OK" : "خطای درگاه آسان پرداخت (کد " + resCode + ")";
        }
    }
}
