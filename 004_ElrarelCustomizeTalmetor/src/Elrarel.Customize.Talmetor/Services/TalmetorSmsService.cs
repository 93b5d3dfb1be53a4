/*
 * Forwards an SMS to RahyabService.SendMessageAsync and returns its ServiceResult unchanged, with
 * no checks or retries.
 */
using Elrarel.SMS.Providers.Services;
using Elrarel.Share;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Elrarel.Customize.Talmetor.Services
{
    public static class TalmetorSmsService
    {
        public static async Task<ServiceResult> SendSmsAsync(string number, string msg)
        {
            var result = await RahyabService.SendMessageAsync(number, msg);
            return result;
        }
    }
}
