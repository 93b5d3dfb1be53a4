/*
 * Exposes an authorized GET that forwards a national id and a cache flag to
 * SabtSherkatService.InquiryAsync and returns its result.
 */
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.ValsaVanAPIProxy.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using System;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.ValsaVanAPIProxy.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "FennodexExternalServices")]
    public class SabtSherkatController : ApiController
    {
        #region Public

        #region Get

        [HttpGet]
        public async Task<object> Inquiry(
            [FromUri] string nationalId
            ,[FromUri] bool? fromCache = true
        )
        {
            // A fromCache query value that binds to null, such as an empty one, is treated as
            // true, so the cache is used unless false is sent.
            fromCache = fromCache ?? true;
            return await SabtSherkatService.InquiryAsync(nationalId,fromCache.Value);            
        }

        #endregion Get
        #endregion Public
    }
}
