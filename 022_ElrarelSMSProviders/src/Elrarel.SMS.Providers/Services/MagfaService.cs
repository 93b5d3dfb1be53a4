/*
 * Sends one SMS through Magfa's HTTP API. It wraps the sender, body and recipient in a JSON
 * request, posts it with the shared named client, and turns the reply into a ServiceResult. The
 * sender comes from app settings and is read once, when the type initializes.
 */
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Elrarel.SMS.Providers.HttpClientManagers;
using Elrarel.Share;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;

namespace Elrarel.SMS.Providers.Services
{
    public class MagfaService
    {
        #region Define
        static string token = "";
        static string smsUserName = ConfigurationManager.AppSettings["Magfa_SmsUserName"];
        static string smsPassword = ConfigurationManager.AppSettings["Magfa_SmsPassword"];
        static string smsSender = ConfigurationManager.AppSettings["Magfa_SmsSender"];
        #endregion

        #region Routine
        public async static Task<ServiceResult> SendMessageAsync(string mobileNumber, string body)
        {
            MagfaMessagesModel param = new MagfaMessagesModel();
            // Each array holds one element, so index 0 pairs the configured sender with this body
            // and this recipient.
            param.senders = new string[] { smsSender };
            param.messages = new string[] { body };
            param.recipients = new string[] { mobileNumber };

            HttpClient client = MagfaClientManager.RetClient();
            var content = JsonConvert.SerializeObject(param);
            var requestContent = new StringContent(content, Encoding.UTF8, "application/json");

            // "/send" is appended directly, so a base URL ending in a slash would produce a double
            // slash; exceptions thrown by the request are not caught here and reach the caller.
            var response = await client.PostAsync(MagfaClientManager.RetBaseUrl() + "/send", requestContent);

            switch (response.StatusCode)
            {
                case System.Net.HttpStatusCode.OK:
                    var result = JsonConvert.DeserializeObject<MagfaMessagesResultModel>(await response.Content.ReadAsStringAsync());
                    // A request succeeds only when the response is HTTP 200 and its top-level
                    // status is 0; any other status value, or any other HTTP code, gives a failure
                    // result.
                    if (result.status == 0)
                    {
                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                    }
                    else
                    {
                        return ServiceResult.GetUnSuccessful("خطا در ارسال پیام کوتاه");
                    }

                default:
                    return ServiceResult.GetUnSuccessful("کد خطا : " + response.ReasonPhrase.ToString());
            }
        }

        #endregion
    }
}
