/*
 * Exposes authorized GET endpoints for plate inquiries and forwards the plate lookup to
 * SymfaService.InquiryByPlateAsync.
 */
using Elrarel.ValsaVanAPIProxy.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using System.Data.Entity;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.ValsaVanAPIProxy.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "FennodexExternalServices")]
    public class SymfaController : ApiController
    {
        #region Public

        #region Get

        [HttpGet]
        public async Task<object> InquiryByPlate(
            [FromUri] string plate
            , [FromUri] bool? fromCache = true
        )
        {
            // A fromCache value that binds to null becomes true, matching the default, before
            // .Value is read.
            fromCache = fromCache ?? true;
            return await SymfaService.InquiryByPlateAsync(plate,fromCache.Value);
        }

        /// <summary>
        /// Unlike InquiryByPlate, this action declares no default for fromCache.
        /// </summary>
        [HttpGet]
        public async Task<object> InquiryByPlateVin(
            [FromUri] string plate
            ,[FromUri] string vin
            ,[FromUri] bool? fromCache
        )
        {
            return null;
        }



        #endregion Get
        #endregion Public
    }
}
