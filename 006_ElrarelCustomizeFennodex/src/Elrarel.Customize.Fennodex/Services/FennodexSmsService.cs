using Elrarel.Share;
using Elrarel.ValsaVanAPIProxy;
using System.Threading.Tasks;

namespace Elrarel.Customize.Fennodex.Services
{
    /// <summary>
    /// ارسال پیامک تهران من از طریق درگاه پیامک ESB (Elrarel.ValsaVanAPIProxy.SmsService)
    /// </summary>
    public static class FennodexSmsService
    {
        public static async Task<ServiceResult> SendSmsAsync(string cellNo, string body)
        {
            var result = await SmsService.SendSmsAsyc(cellNo, body);
            return result;
        }
    }
}
