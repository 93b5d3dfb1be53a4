/*
 * Sends an SMS through MagfaService and turns any exception from the send into a logged,
 * unsuccessful ServiceResult, so the failure reaches the caller as a result rather than as a
 * throw.
 */
using Elrarel.Share;
using Elrarel.SMS.Providers.Services;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using System;
using System.Threading.Tasks;

namespace Elrarel.Customize.Evnemex.Services
{
    /// <summary>
    /// ارسال پیامک از طریق سامانه مگفا
    /// </summary>
    public static class EvnemexSmsService
    {
        public static async Task<ServiceResult> SendSmsAsync(string cellNo, string body)
        {
            try
            {
                return await MagfaService.SendMessageAsync(cellNo, body);
            }
            catch (Exception ex)
            {
                // The exception goes to ElmahLog, and the caller sees only the generic
                // Const.MESSAGE_UN_SUCCESS, not the exception's text.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }
    }
}
