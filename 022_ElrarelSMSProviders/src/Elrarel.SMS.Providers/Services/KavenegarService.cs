/*
 * Sends one SMS through the Kavenegar client library and turns the outcome into a ServiceResult.
 * Any exception is logged through ElmahLog, and its kind picks a fixed failure message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Kavenegar;
using Kavenegar.Exceptions;
using Kavenegar.Models;
using Elrarel.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Share;

namespace Elrarel.SMS.Providers.Services
{
    public class KavenegarService
    {
        #region Routine
        /// <summary>
        /// Send a message to a single mobile number.
        /// </summary>
        /// <param name="mobileNumber">Mobile number to send message to.</param>
        /// <param name="body">Text of the message.</param>
        public async static Task<ServiceResult> SendMessageAsync(long mobileNumber, string body, string apiKey, string sender)
        {
            try
            {
                // The library takes a list of receptors, so this one holds just the single number
                // in decimal text form.
                List<string> receptor = new List<string>();
                receptor.Add(mobileNumber.ToString());

                KavenegarApi api = new KavenegarApi(apiKey);
                // Send is a synchronous call, and the method has no await, so the whole send
                // finishes before the returned task completes.
                List<SendResult> result = api.Send(sender, receptor, body);
                // Success is returned on the first SendResult without looking at its contents; an
                // empty list skips the loop and reaches the fallback failure at the end.
                foreach (SendResult r in result)
                {
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                }
            }
            catch (ApiException ex)
            {
                // ApiException and HttpException each get their own message; both catches must
                // come before the general Exception catch, which would otherwise take them.
                ex.ElmahLog(0);
                return ServiceResult.GetUnSuccessful("خطای ارسال پیام کوتاه");
            }
            catch (HttpException ex)
            {
                ex.ElmahLog(0);
                return ServiceResult.GetUnSuccessful("ارتباط با سرویس پیام کوتاه برقرار نشد");
            }
            catch (Exception ex)
            {
                ex.ElmahLog(0);
                return ServiceResult.GetUnSuccessful("خطای نامشخص در ارسال پیام کوتاه");
            }
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }
        #endregion
    }
}
