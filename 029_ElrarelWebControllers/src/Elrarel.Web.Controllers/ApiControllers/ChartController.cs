/*
 * Declares an authenticated API controller that defines no actions of its own.
 */
using System.Web.Http;
using Elrarel.Web.Share.Attributes;

namespace Elrarel.Web.Controllers.ApiControllers
{
  
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class ChartController : ApiController
    {

    }
}
