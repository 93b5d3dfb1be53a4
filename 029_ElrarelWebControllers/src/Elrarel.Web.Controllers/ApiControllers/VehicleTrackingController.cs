/*
 * Returns tracking records for a vehicle id as an IQueryable from CVehicleTracking.
 */
using Elrarel.Web.Controllers.Services;
using PA.Framework;
using System.Linq;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class VehicleTrackingController :ApiController
    {
        /// <summary>
        /// With no method attribute, Web API infers GET from the Get prefix.
        /// </summary>
        [PaQueryable]
        public IQueryable GetInQuery([FromUri] int vehicleId)
        {
            return CControllers.CVehicleTracking.GetInQuery(vehicleId);
        }
        
       
    }
}
