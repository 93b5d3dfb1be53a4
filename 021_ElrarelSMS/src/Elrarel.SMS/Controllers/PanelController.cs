/*
 * Exposes HTTP endpoints that pass request data to SmsService. They cover a direct send with
 * optional header and reference text, a send that is also logged, and a list of logged messages.
 * The last two endpoints carry role restrictions.
 */
using System.Web;
using System.Web.Http;
using System.Linq;
using System.Threading.Tasks;
using PA.Framework;
using Elrarel.SMS.Services;
using Elrarel.Models.SMS;
using Elrarel.Share;
using Elrarel.Web.Share.Attributes;

namespace Elrarel.SMS.Controllers
{
    [ShowInSwagger(true, "Developers")]
    public class PanelController : ApiController
    {
        [HttpPost]
        public async Task<ServiceResult> SendSms([FromBody] SendSmsModel sms)
        {
            // WithHeader and WithRef pass through as nullable values, and SmsService treats null
            // as true, so omitted flags still add the header and reference.
            return await SmsService.SendSmsASync(sms.MessageBody, sms.MobileNumber, sms.WithHeader, sms.WithRef);
        }

        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<ServiceResult> SendSaveSms([FromBody] SendSmsModel sms)
        {
            return await SmsService.SendSaveMessageAsync(sms);
        }

        [HttpGet]
        [PaQueryable()]
        [Authorize(Roles = "1,2")]
        public async Task<IQueryable> SentSmsList()
        {
            return await SmsService.SentSmsListAsync();
        }
    }
}
