/*
 * Exposes an authenticated GET endpoint that passes a national code and mobile number to
 * ShahkarService and returns its result unchanged.
 */
using Elrarel.ValsaVanAPIProxy.Services;
using Elrarel.Web.Share.Attributes;
using System.Web.Http;
using System.Threading.Tasks;
using Elrarel.Share;

namespace Elrarel.ValsaVanAPIProxy.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "FennodexExternalServices")]
    public class ShahkarController : ApiController
    {
        [HttpGet]
        public async Task<object> Matching([FromUri] string mobile, [FromUri] string nationalCode, [FromUri] bool? fromCache = true)
        {
            // A null fromCache also becomes true, so only an explicit false skips the cache.
            return await ShahkarService.MatchingNationalCodeAndMobileAsync(nationalCode, mobile, fromCache ?? true);
        }
    }
}
