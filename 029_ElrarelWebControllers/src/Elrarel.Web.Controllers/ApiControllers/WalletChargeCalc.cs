/*
 * Returns CWalletChargeCalc's synchronous calculation for a file code and national code taken from
 * the query string.
 */
using Elrarel.Payment.Services;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class WalletChargeCalcController : ApiController
    {
        [HttpGet]
        public object Calc([FromUri] string fileCode,[FromUri] string nationalCode)
        {
            return CWalletChargeCalc.Calc(fileCode, nationalCode);
        }
    }
}
