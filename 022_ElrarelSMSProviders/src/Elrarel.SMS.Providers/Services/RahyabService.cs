/*
 * Sends single SMS messages through an HTTP JSON API, using credentials read from application
 * settings. SendMessageAsync posts the message and turns the reply into a ServiceResult. On a 401
 * it calls TokenAsync and resends once, and the allowRetry flag limits it to that one resend.
 * TokenAsync posts the token credentials and keeps the returned body in a static field shared by
 * every caller. Both methods take their HttpClient and base URL from RahyabClientManager.
 */
using Elrarel.SMS.Providers.HttpClientManagers;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.Share;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Elrarel.SMS.Providers.Services
{
    public class RahyabService
    {
        #region Define
        /// <summary>
        /// Starts empty, is shared by all callers and is overwritten by each successful TokenAsync
        /// call.
        /// </summary>
        static string token = "";
        /// <summary>
        /// These settings are read once, when the type is first used; a missing key leaves the
        /// field null.
        /// </summary>
        static string smsUserName = ConfigurationManager.AppSettings["Rahyab_SmsUserName"];
        static string smsPassword = ConfigurationManager.AppSettings["Rahyab_SmsPassword"];
        static string tokenUserName = ConfigurationManager.AppSettings["Rahyab_TokenUserName"];
        static string tokenPassword = ConfigurationManager.AppSettings["Rahyab_TokenPassword"];
        static string number = ConfigurationManager.AppSettings["Rahyab_Number"];
        static string company = ConfigurationManager.AppSettings["Rahyab_Company"];
        #endregion

        #region Auth
        public async static Task<ServiceResult> TokenAsync()
        {
            try
            {
                RahyabAuthModel param = new RahyabAuthModel { username = tokenUserName, password = tokenPassword };

                HttpClient client = RahyabClientManager.RetClient();
                client.BaseAddress = new Uri(RahyabClientManager.RetBaseUrl());
                var content = JsonConvert.SerializeObject(param);
                var requestContent = new StringContent(content, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(RahyabClientManager.RetBaseUrl() + "/api/Auth/getToken", requestContent);

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        // The raw response body is stored as the token, without any JSON parsing.
                        token = await response.Content.ReadAsStringAsync();
                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, token);

                    default:
                        // A non-OK reply is expected to be JSON with a title; a body that cannot
                        // be parsed throws, and the catch below handles it.
                        var errResult = JsonConvert.DeserializeObject<RahyabAuthResultModel>(await response.Content.ReadAsStringAsync());
                        return ServiceResult.GetUnSuccessful(errResult.title, errResult);
                }
            }
            catch (Exception)
            {
                // Any exception, whether from the network or from parsing, becomes a generic
                // failure, so callers never see it thrown.
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }
        #endregion

        #region Routine
        public async static Task<ServiceResult> SendMessageAsync(string mobileNumber, string body)
        {
            // The public entry point allows exactly one token refresh and resend.
            return await SendMessageAsync(mobileNumber, body, true);
        }

        /// <summary>
        /// Unlike TokenAsync, this method does not catch exceptions, so they reach the caller.
        /// </summary>
        private async static Task<ServiceResult> SendMessageAsync(string mobileNumber, string body, bool allowRetry)
        {
            // AddMessageLine appends a fixed line to the body before it is sent.
            RahyabSingleMessageModel param = new RahyabSingleMessageModel
            {
                message = body.AddMessageLine("لغو 11"),
                destinationAddress = mobileNumber,
                number = number,
                userName = smsUserName,
                password = smsPassword,
                company = company,
            };

            var content = JsonConvert.SerializeObject(param);
            var requestContent = new StringContent(content, Encoding.UTF8, "application/json");

            HttpClient client = RahyabClientManager.RetClient();

            var response = await client.PostAsync(RahyabClientManager.RetBaseUrl() + "/api/v1/SendSMS_Single", requestContent);

            switch (response.StatusCode)
            {
                case System.Net.HttpStatusCode.OK:
                    var res = await response.Content.ReadAsStringAsync();
                    var result = JsonConvert.DeserializeObject<RahyabSingleMessageResultModel>(await response.Content.ReadAsStringAsync());
                    // Only the code "CHECK_OK" counts as sent; any other code returns the
                    // provider's errorMsg.
                    if (result.code == "CHECK_OK")
                    {
                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                    }
                    else
                    {
                        return ServiceResult.GetUnSuccessful(result.errorMsg);
                    }

                case System.Net.HttpStatusCode.Unauthorized:
                    // The token is requested before allowRetry is checked. Trace: 401, token OK,
                    // resend with false, 401 again, another token call, then failure with 401.
                    var tokenResult = await TokenAsync();
                    if (allowRetry && tokenResult.IsSuccessful)
                    {
                        return await SendMessageAsync(mobileNumber, body, false);
                    }
                    else
                    {
                        return ServiceResult.GetUnSuccessful("کد خطا : 401");
                    }                    

                default:
                    // Any other status, such as 500, reports the HTTP reason phrase.
                    return ServiceResult.GetUnSuccessful("کد خطا : " + response.ReasonPhrase.ToString());
            }
        }

        #endregion
    }
}
