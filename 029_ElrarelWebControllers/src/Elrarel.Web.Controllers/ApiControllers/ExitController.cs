/*
 * Saves, deletes, lists and prints exit records for public plates through a CExitPublicPlate
 * instance made per controller. Save awaits the service, and the other actions run synchronously.
 */
using Elrarel.Web.Controllers.Model;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Web.Share;
using PA.Framework;
using Elrarel.Share;
using Elrarel.Share.Extensions;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class ExitPublicPlateController : ApiController
    {
         private CControllers.CExitPublicPlate CExitPublicPlate;

        public ExitPublicPlateController()
        {
            CExitPublicPlate = new CControllers.CExitPublicPlate();
        }

        [HttpPost]
        public async Task<ServiceResult> Save([FromBody] ExitPublicPlateModel data)
        {
            return await CExitPublicPlate.SaveAsync(data);
        }

        [HttpPost]
        public ServiceResult Delete([FromBody] int id)
        {
            return CExitPublicPlate.Delete(id);
        }

        [HttpGet]
        [PaQueryable]
        [Authorize]
        public object GetAll([FromUri] string plateNo)
        {
            // plateNo arrives as a string and is converted with ToInt32 before the lookup;
            // GetAllPolice does the same.
            return CExitPublicPlate.GetAll(plateNo.ToInt32());
        }
        
        [HttpGet]
        [PaQueryable]
        public object GetAllPolice([FromUri] string plateNo)
        {
            return CExitPublicPlate.GetAllPolice(plateNo.ToInt32());
        }

        /// <summary>
        /// Print data is fetched by the record's own id, not by plate.
        /// </summary>
        [HttpGet]
        public object GetPrintData([FromUri] int exitPlateId)
        {
            return CExitPublicPlate.GetPrintData(exitPlateId);
        }
    }
}
