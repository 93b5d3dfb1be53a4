/*
 * Asks the city's technical inspection service about a plate and wraps its JSON answer in a
 * ServiceResult. The shared named HttpClient sends a GET with the plate in the query string. A
 * non-success status or an empty body gives an unsuccessful result. Any exception is logged and
 * reported with the generic failure message.
 */
using Elrarel.Customize.Ralmera.Models;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Core.HttpClientFactory;
using Elrarel.Web.Share.ExtensionMethods;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Elrarel.Customize.Ralmera.Services
{
    /// <summary>
    /// استعلام معاینه فنی خودرو (سیمفا) با شماره پلاک از سرویس شهر؛ نشانی سرویس در HttpClient.RalmeraSymfa.BaseAddress
    /// </summary>
    public static class RalmeraSymfaService
    {
        public static async Task<ServiceResult> InquiryAsync(long plateNo)
        {
            try
            {
                var client = HttpClientFactoryManager.GetHttpClient("RalmeraSymfa");
                // The relative URI is resolved against the configured BaseAddress; plate 123456789
                // sends "?plateNo=123456789".
                var response = await client.GetAsync("?plateNo=" + plateNo);
                if (!response.IsSuccessStatusCode)
                {
                    return ServiceResult.GetUnSuccessful("سرویس سیمفا پاسخ نداد");
                }

                var result = JsonConvert.DeserializeObject<RalmeraSymfaModel>(await response.Content.ReadAsStringAsync());
                // DeserializeObject yields null for an empty body or a literal null.
                if (result == null)
                {
                    return ServiceResult.GetUnSuccessful("پاسخی از سرویس سیمفا دریافت نشد");
                }
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }
    }
}
