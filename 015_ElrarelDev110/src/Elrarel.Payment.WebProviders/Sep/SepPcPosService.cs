/*
 * Sends a sale to a networked card reader over HTTP and hands back the reader's parsed reply. One
 * HttpClient is shared by every call, and its timeout is fixed when the type is first used.
 */
using Elrarel.Payment.WebProviders.Sep.Models;
using Elrarel.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Elrarel.Payment.WebProviders.Sep
{
    /// <summary>
    /// پرداخت با کارتخوان (PC-POS) سامان روی شبکه: درخواست خرید با JSON به دستگاه در آدرس ip فرستاده می شود
    /// و پاسخ آن همان SepTransactionResponseModel است. تنظیمات: SepPcPos_Port، SepPcPos_SalePath، SepPcPos_TimeoutSeconds
    /// </summary>
    public class SepPcPosService
    {
        /// <summary>
        /// The timeout comes from SepPcPos_TimeoutSeconds, or is 120 seconds when that setting is
        /// missing or not an integer; changing the setting later has no effect.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient
        {
            Timeout = TimeSpan.FromSeconds(int.TryParse(ConfigurationManager.AppSettings["SepPcPos_TimeoutSeconds"], out var seconds) ? seconds : 120)
        };

        public static async Task<ServiceResult> PayAsync(string ip, string amount, long followupNumber)
        {
            try
            {
                var url = $"http://{ip}:{ConfigurationManager.AppSettings["SepPcPos_Port"]}/{ConfigurationManager.AppSettings["SepPcPos_SalePath"]}";
                var request = JsonConvert.SerializeObject(new { Amount = amount, FollowupNumber = followupNumber });
                var response = await Client.PostAsync(url, new StringContent(request, Encoding.UTF8, "application/json"));
                if (!response.IsSuccessStatusCode)
                    return ServiceResult.GetUnSuccessful("کارتخوان پاسخ نداد (" + (int)response.StatusCode + ")");

                var reply = JsonConvert.DeserializeObject<SepTransactionResponseModel>(await response.Content.ReadAsStringAsync());
                if (reply == null)
                    return ServiceResult.GetUnSuccessful("پاسخی از کارتخوان دریافت نشد");
                // Success here only means a reply was parsed. The payment outcome is in
                // reply.IsSuccess and reply.Data.ResponseCode, which the caller must check.
                return ServiceResult.GetSuccessful(Elrarel.Web.Share.Const.MESSAGE_SUCCESS, reply);
            }
            catch (Exception ex)
            {
                // A timeout surfaces as a cancellation exception and ends here too: it is logged,
                // then a generic message is returned.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در ارتباط با کارتخوان");
            }
        }
    }
}
