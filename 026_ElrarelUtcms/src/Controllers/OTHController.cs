/*
 * Two authenticated GET actions read a plate number, and in one case a VIN, from the query string.
 * They forward these to OthServices and return its LicenseInquiryResult as is.
 */
using Elrarel.Share;
using Elrarel.Utcms.Models;
using Elrarel.Utcms.Services;
using Elrarel.Web.Share.Attributes;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Utcms.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class OTHController : ApiController
    {
        [HttpGet]
        public async Task<LicenseInquiryResult> LicenseStatusByPlateNoAsync([FromUri] string plateNo)
        {
            return await OthServices.GetLicenseStatusByPlateNoAsync(plateNo);
        }

        [HttpGet]
        public async Task<LicenseInquiryResult> LicenseStatusByPlateVINAsync([FromUri] string plateNo, [FromUri] string vin)
        {
            // Plate number and VIN are passed in that order, so swapping them would query the
            // wrong values.
            return await OthServices.GetLicenseStatusByPlateVinNoAsync(plateNo, vin);
        }
    }
}
