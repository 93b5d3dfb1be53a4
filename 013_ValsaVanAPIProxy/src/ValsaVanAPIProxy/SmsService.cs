/*
 * Sends one SMS by posting a JSON body to the URL in the "FennodexEsb165SmsUrl" setting. The
 * shared FennodexEsb165 client does the sending. Only an HTTP 200 reply counts as sent.
 */
using Elrarel.ValsaVanAPIProxy.HttpClientManagers;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Core.HttpClientFactory;
using Elrarel.Web.Share.ExtensionMethods;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data.Entity;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Web.Share.Attributes;

namespace Elrarel.ValsaVanAPIProxy
{
    public static class SmsService
    {
        public static async Task<ServiceResult> SendSmsAsyc(
                    string mobileNumber,
                    string messageBody
        )
        {
            try
            {
                // The URL is read from configuration on every call, not cached.
                var apiURL = System.Configuration.ConfigurationManager.AppSettings["FennodexEsb165SmsUrl"];

                var client = FennodexEsb165ClientManager.RetClient();

                var param = JsonConvert.SerializeObject(new
                {
                    transmitterNumber = "1000000000",
                    receiverNumber = mobileNumber,
                    sendingBody = messageBody,
                    wsUserName = "<WS_USERNAME>",
                    wsPassWord = "<WS_PASSWORD>",
                    wsDomain = "<WS_DOMAIN>",
                    addresseeType = 0
                });

                var requestContent = new StringContent(param, Encoding.UTF8, "application/json");
                // ConfigureAwait(true) resumes on the captured context, as a plain await would.
                var result = await client.PostAsync(apiURL, requestContent).ConfigureAwait(true);

                // Only 200 is success, so another 2xx status such as 202 still returns the failure
                // message.
                if (result.StatusCode == HttpStatusCode.OK)
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null);

                return ServiceResult.GetUnSuccessful("خطا در ارسال پیامک");
            }
            catch (Exception ex)
            {
                // Exceptions are logged through Elmah and reported with the same message as a
                // non-200 reply, so callers cannot tell the two apart.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در ارسال پیامک");
            }
                                        
        }

    }

}
