/*
 * Empty Web API controller with no actions; its attributes require authenticated callers and tag
 * it "Services".
 */
namespace Elrarel.ServiceManager.Controllers
{
    using System.Web.Http;

    using Elrarel.Web.Share.Attributes;

    [Authorize]
    [ShowInSwagger(true, "Services")]
    public class UtcmsCartableServiceManagerController : ApiController
    {
    }
}
