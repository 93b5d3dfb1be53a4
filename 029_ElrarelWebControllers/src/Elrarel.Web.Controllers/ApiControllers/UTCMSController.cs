/*
 * Saves a RejectedLicensing record from the body through CUTCMS; it has neither Authorize nor
 * ShowInSwagger.
 */
using Elrarel.Share;
using Elrarel.Web.DAL;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    public class UTCMSController : ApiController
    {
        [HttpPost]
        public ServiceResult RejectedLicensing([FromBody] RejectedLicensing item)
        {
            return CControllers.CUTCMS.SaveRejectedLicensing(item);
        }
    }
}
