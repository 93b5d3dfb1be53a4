/*
 * Issues a token by passing the posted user name and password, the current request and the mode
 * "JWT" to CLogin.Login.
 */
using Elrarel.Vouchers.Models;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    /// <summary>
    /// AllowAnonymous lets callers without a token reach the login; ShowInSwagger's first argument
    /// is false here.
    /// </summary>
    [Elrarel.Web.Share.Attributes.ShowInSwagger(false, "v1")]
    [AllowAnonymous]
    public class TokenController : ApiController
    {
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        [HttpPost]
        [System.ComponentModel.DisplayName("RequestToken")]
        public async Task<object> RequestJwtToken([FromBody] RequestTokenModel context)
        {
            return   await CControllers.CLogin.Login(context.UserName, context.Password,Request, "JWT");
          
        }
    }



}
