/*
 * Sends an SMS through KavenegarService, using the API key and sender number taken from
 * appSettings.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.SMS.Providers.Services;
using System.Configuration;
using System.Threading.Tasks;

namespace Elrarel.Customize.Zenritor.Services
{
    /// <summary>
    /// ارسال پیامک از طریق سامانه کاوه نگار
    /// </summary>
    public static class ZenritorSmsService
    {
        /// <summary>
        /// These fields are static initialisers, so they are read once, when the class is first
        /// initialised, not on each send.
        /// </summary>
        static string apiKey = ConfigurationManager.AppSettings["Kavenegar_ApiKey"];
        static string sender = ConfigurationManager.AppSettings["Kavenegar_Sender"];

        public static async Task<ServiceResult> SendSmsAsync(string cellNo, string body)
        {
            return await KavenegarService.SendMessageAsync(cellNo.ToInt64(), body, apiKey, sender);
        }
    }
}
