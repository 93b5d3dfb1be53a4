using System.Web;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace Elrarel.Web.Share.ApisInfrastructure
{
    /// <summary>
    /// Puts the authenticated caller's user name in HttpContext.Items[SharedConsts.ApisInfrastructureSharedConsts.USERNAME]
    /// once the request is authenticated (after the authentication and authorization filters), where the actions read it.
    /// </summary>
    public class ApiUserNameAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            var identity = actionContext.RequestContext.Principal?.Identity;
            if (HttpContext.Current != null && identity != null && identity.IsAuthenticated)
                HttpContext.Current.Items[SharedConsts.ApisInfrastructureSharedConsts.USERNAME] = identity.Name;
        }
    }
}
