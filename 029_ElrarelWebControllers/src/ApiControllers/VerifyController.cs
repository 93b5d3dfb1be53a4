/*
 * Sends and checks trolley verification codes; both POST actions forward the same VerifyModel body
 * to CVerify and return its awaited result.
 */
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.Controllers.Services;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class VerifyController : ApiController
    {
        [HttpPost]
        public async Task<object> SendTrolleyVerifyCode([FromBody] VerifyModel dataModel)
        {
            return await CControllers.CVerify.SendTrolleyVerifyCodeAsync(dataModel);
        }

        [HttpPost]
        public async Task<object> CheckTrolleyVerifyCode([FromBody] VerifyModel dataModel)
        {
            return await CControllers.CVerify.CheckTrolleyVerifyCodeAsync(dataModel);
        }
    }
}
