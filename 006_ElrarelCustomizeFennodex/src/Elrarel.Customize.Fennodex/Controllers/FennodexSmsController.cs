/*
 * Exposes one authorized POST endpoint that forwards an SMS request to FennodexSmsService and
 * returns its ServiceResult unchanged.
 */
using Elrarel.Customize.Fennodex.Services;
using Elrarel.Models.SMS;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Customize.Fennodex.Controllers
{

    [Authorize]
    [ShowInSwagger(true, "FennodexServices")]
    public class FennodexSmsController : ApiController

    {
        [HttpPost]
        public async Task<ServiceResult> SendSms([FromBody] SendSmsModel sms)
        {
            // The number's text form gets a leading 0 before sending, so a MobileNumber of
            // 9120000000 is sent as "09120000000".
            return await FennodexSmsService.SendSmsAsync("0" + sms.MobileNumber.ToString(), sms.MessageBody);
        }
    }
}
