/*
 * Authorized Web API controller, shown in Swagger under Developers, exposing no actions.
 */
using Elrarel.Web.Share.Attributes;
using System.Web.Http;

namespace Elrarel.Utcms.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class CancelLicensingController : ApiController
    {
    }
}
