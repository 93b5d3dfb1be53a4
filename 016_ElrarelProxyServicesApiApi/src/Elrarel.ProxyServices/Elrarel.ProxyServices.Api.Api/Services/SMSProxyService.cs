/*
 * Sends SMS either directly through SmsService or, when Sms_UseProxy is on, by posting the model
 * as JSON to a remote panel endpoint under the SMS_Ref base URL. Both methods check the flag on
 * every call and treat only HTTP 200 as success, deserializing the body into a ServiceResult. Any
 * other status gives an unsuccessful result. SendSaveSmsAsync also logs and converts exceptions,
 * whereas SendSmsAsync lets them propagate.
 */
using Elrarel.Models.SMS;
using Elrarel.Share;
using Elrarel.SMS.Services;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Core.HttpClientFactory;
using Elrarel.Web.Share.ExtensionMethods;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Elrarel.ProxyServices.Services
{
    public class SmsProxyService
    {
        /// <summary>
        /// Read once at type initialization, so a later change to SMS_Ref is not seen until the
        /// process restarts.
        /// </summary>
        private static string ElrarelUrl = SystemSettings.DbSettingItems.SMS_Ref;

        public static async Task<ServiceResult> SendSmsAsync(SendSmsModel sms)
        {
            // The direct path takes four fields from the model, while the proxy path serializes
            // the whole model.
            if (!SystemSettings.Sms_UseProxy)
                return await SmsService.SendSmsASync(sms.MessageBody, sms.MobileNumber, sms.WithHeader, sms.WithRef);

            var apiURL = ElrarelUrl + "/Sms/API/Panel/SendSms";
            var content = JsonConvert.SerializeObject(sms);
            var requestContent = new StringContent(content, Encoding.UTF8, "application/json");
            var client = ElrarelDomainProxyHttpClientManager.RetClient();
            var result = await client.PostAsync(apiURL, requestContent);
            // Only 200 counts; for example, a 201 or a 500 both fall through to the failure result
            // without reading the body.
            if (result.StatusCode == HttpStatusCode.OK)
            {
                var authResult = await result.Content.ReadAsStringAsync();
                var output = JsonConvert.DeserializeObject<ServiceResult>(authResult);
                return output;
            }

            return ServiceResult.GetUnSuccessful("خطای سرویس ارسال پیامک - پروکسی");
        }

        public static async Task<ServiceResult> SendSaveSmsAsync(SendSmsModel sms)
        {
            try
            {
                if (!SystemSettings.Sms_UseProxy)
                    return await SmsService.SendSaveMessageAsync(sms);

                var apiURL = ElrarelUrl + "/Sms/API/Panel/SendSaveSms";
                var content = JsonConvert.SerializeObject(sms);
                var requestContent = new StringContent(content, Encoding.UTF8, "application/json");
                var client = ElrarelDomainProxyHttpClientManager.RetClient();
                var result = await client.PostAsync(apiURL, requestContent);
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    var authResult = await result.Content.ReadAsStringAsync();
                    var output = JsonConvert.DeserializeObject<ServiceResult>(authResult);
                    return output;
                }

                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
            catch (Exception ex)
            {
                // Log the exception, then return the same generic failure that a non-200 response
                // gives, so callers cannot tell the two apart.
                ex.ElmahLog(999, 0L);
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }
    }
}
