/*
 * Saves, deletes and lists plate transfer requests through a CTransferLicensePlate instance made
 * per controller. Only Save is asynchronous.
 */
using Elrarel.Share;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.Share;
using PA.Framework;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class TransferLicensePlateController : ApiController
    {
         private CControllers.CTransferLicensePlate CTransfer;

        public TransferLicensePlateController()
        {
            CTransfer = new CControllers.CTransferLicensePlate();
        }

        [HttpPost]
        public async Task<ServiceResult> Save([FromBody] TransferPlateModel dataModel)
        {
            return await CTransfer.SaveAsync(dataModel);
        }

        [HttpPost]
        public ServiceResult DeleteRequest([FromBody] int transferPlateRequestId)
        {
            return CTransfer.DeleteRequest(transferPlateRequestId);
        }

        [HttpGet]
        [PaQueryable]
        [Authorize]
        public object GetAll([FromUri] string plateNo, [FromUri] int state)
        {
            return CTransfer.GetAll(plateNo, state);
        }
    }
}
