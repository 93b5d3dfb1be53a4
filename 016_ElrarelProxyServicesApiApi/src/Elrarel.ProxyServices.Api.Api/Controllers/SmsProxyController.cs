/*
 * Gives authenticated callers two actions that hand a SendSmsModel straight to SmsProxyService.
 * SendSaveSms reaches a method that turns exceptions into an unsuccessful result, while SendSms
 * lets exceptions from the proxy post reach this action.
 */
using Elrarel.Models.SMS;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share.ExtensionMethods;
using System;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using Elrarel.Share;
using Elrarel.ProxyServices.Services;
using Elrarel.Share.Extensions;
using Newtonsoft.Json;

namespace Elrarel.ProxyServices.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "ProxyServices")]
    public class SmsProxyController : ApiController
    {
        public async System.Threading.Tasks.Task<ServiceResult> SendSaveSms(SendSmsModel param)
        {
            return await SmsProxyService.SendSaveSmsAsync(param);
        }

        public async System.Threading.Tasks.Task<ServiceResult> SendSms(SendSmsModel param)
        {
            return await SmsProxyService.SendSmsAsync(param);
        }
    }
}
