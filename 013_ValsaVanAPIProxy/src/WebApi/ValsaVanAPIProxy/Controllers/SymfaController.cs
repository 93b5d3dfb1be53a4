using Elrarel.ValsaVanAPIProxy.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.DAL.Repositories.UnitOfWorkManager;
using Elrarel.Web.DAL.Repositories.UnitOfWorkManager.SimpleRepository;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share.DTO;
using Elrarel.Web.Share.Extensions.ControllerExtensions;
using Elrarel.Web.Share.Extensions.EntityFrameworkExtensions;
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
            fromCache = fromCache ?? true;
            return await SymfaService.InquiryByPlateAsync(plate,fromCache.Value);
        }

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
