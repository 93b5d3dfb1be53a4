/*
 * Forwards a PC POS payment to PosService unchanged, except that test payments take the user name
 * from the signed-in user.
 */
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Models.Payment;
using Elrarel.Payment.Services;
using Elrarel.Share;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share.Security;
using PA.Framework;

namespace Elrarel.Payment.Controllers
{
    [ShowInSwagger(true, "Developers")]
    [AllowAnonymous]
    public class PcPosController : ApiController
    {
        [HttpPost]
        public async Task<ServiceResult> PayByPos(PaymentsModel param) {
            // For non-test payments, the UserName supplied in the request body is used as is.
            if(param.IsTest) {
                param.UserName = CurrentUser.CurrentUserInfo.UserName;
            }
            return await PosService.PayByPosAsync(param);
        }
    }
}
