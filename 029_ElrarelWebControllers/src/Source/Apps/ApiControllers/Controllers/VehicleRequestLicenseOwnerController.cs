/*
 * Lets authenticated callers list, add and remove license-owner vehicle requests by forwarding
 * each call to the CVehicleRequestLicenseOwner controller.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Elrarel.Share;
using Elrarel.Web.Share.Attributes;
using PA.Framework;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class VehicleRequestLicenseOwnerController : ApiController
    {
        [PaQueryable]
        public IQueryable GetListByLicenseOwnerId() => CControllers.CVehicleRequestLicenseOwner.GetListByLicenseOwnerId();

        /// <summary>
        /// Save and delete are bound to GET with query-string ids, so each is triggered by a plain
        /// URL rather than a request body.
        /// </summary>
        [HttpGet]
        public ServiceResult SaveRequest([FromUri]int licenseOwnerId , [FromUri]int vehicleId ) => CControllers.CVehicleRequestLicenseOwner.SaveRequest(licenseOwnerId, vehicleId);

        [HttpGet]
        public ServiceResult DeleteRequest([FromUri] int licenseOwnerVehicleId) => CControllers.CVehicleRequestLicenseOwner.DeleteRequest(licenseOwnerVehicleId);

    }
}
