/*
 * Serves read-only GET endpoints that look up people, vehicles and their stored images, passing
 * each query value straight to the static OldPicsService. Whatever that service returns is sent
 * back to the caller. The controller keeps no state between requests.
 */
using Elrarel.Customize.Talmetor.Services;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using Elrarel.Web.Share.Attributes;
using Newtonsoft.Json;
using System.ServiceModel;
using Elrarel.Web.Share;

namespace Elrarel.Customize.Talmetor.Controllers
{
    /// <summary>
    /// Authorize rejects unauthenticated callers before any action runs.
    /// </summary>
    [Authorize, ShowInSwagger(tag: "Developers")]
    public class OldPicsController : ApiController
    {
        [HttpGet]
        public async Task<object> SmallPicsByNationalCode(string nationalCode)
        {
            // Yields null when no person has this code, not an error result.
            return OldPicsService.SmallPicsByNationalCode(nationalCode);
        }

        [HttpGet]
        public async Task<object> SmallPicsByPlates(int plateNo)
        {
            var result = OldPicsService.SmallPicsByPlates(plateNo);
            return result;
        }

        [HttpGet]
        public async Task<object> NationalCodeDetails(string nationalCode)
        {
            // The details endpoints return a ServiceResult with a success flag and message, unlike
            // the picture endpoints.
            return OldPicsService.NationalCodeDetails(nationalCode);
        }

        [HttpGet]
        public async Task<object> PlateDetails(int plateNo)
        {
            var result = OldPicsService.PlateDatails(plateNo);
            return result;
        }

        [HttpGet]
        public async Task<object> LargPic(int fileId)
        {
            // Take fileId from the Id field of a small-picture result.
            var result = OldPicsService.LargPic(fileId);
            return result;
        }

        [HttpGet]
        public async Task<object> Test()
        {
            return OldPicsService.Test();
        }
    }
}
