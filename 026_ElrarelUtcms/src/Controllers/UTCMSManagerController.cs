/*
 * Declares an authenticated controller listed under Developers that has no actions, so it serves
 * no requests.
 */
using Elrarel.Share;
using Elrarel.Utcms.Services;
using Elrarel.Web.Share.Attributes;
using System.Web.Http;

namespace Elrarel.Utcms.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class UTCMSManagerController : ApiController
    {
    }
}
