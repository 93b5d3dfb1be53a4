/*
 * Returns the application page list from CPermission to any authenticated caller through a single
 * GET action that keeps no state of its own.
 */
using System.Web.Http;

using Elrarel.Share;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.Share.Attributes;
using PA.Framework;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class PermissionController : ApiController
    {
        [HttpGet]
        public object GetListApplicationPage()
        {
            return CPermission.GetListApplicationPage();

        }
    }
}
