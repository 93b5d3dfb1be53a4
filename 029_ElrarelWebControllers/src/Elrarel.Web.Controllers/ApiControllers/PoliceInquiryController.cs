/*
 * Runs police inquiries for a vehicle or a driver and returns the awaited service result
 * unchanged.
 */
using System.Threading.Tasks;
using System.Web.Http;
namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class PoliceInquiryController : ApiController
    {
        [HttpGet]
        public async Task<object> VehicleInquiry([FromUri]int plateNo)
        {
            var vehicle =await CControllers.PoliceInquiryService.VehicleInquiryAsync(plateNo);
            return vehicle;
        }
        [HttpGet]
        public async Task<object> DriverInquiry([FromUri]string nationalCode)
        {
            var vehicle =await CControllers.PoliceInquiryService.DriverInquiryAsync(nationalCode);
            return vehicle;
        }
    }
}
