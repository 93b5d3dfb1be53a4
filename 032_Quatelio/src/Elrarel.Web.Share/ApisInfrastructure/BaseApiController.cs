using System.Web.Http;

namespace Elrarel.Web.Share.ApisInfrastructure
{
    /// <summary>
    /// Base of the public API's controllers: the authenticated caller's user name is put in
    /// HttpContext.Items[SharedConsts.ApisInfrastructureSharedConsts.USERNAME], where the actions read it.
    /// </summary>
    [ApiUserName]
    public abstract class BaseApiController : ApiController
    {
    }
}
