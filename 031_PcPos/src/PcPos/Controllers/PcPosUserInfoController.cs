/*
 * Exposes user endpoints for PC POS clients, each a thin pass-through to UsersInfoService: lookups
 * by user name or national code, login and registration. All of them require authentication except
 * Login, which must be reachable before a client holds credentials.
 */
using System;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Elrarel.Share;
using Elrarel.Web.PcPos.Services;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using static Elrarel.Web.Share.Const;
using Elrarel.Utcms.Services;
using Elrarel.Utcms.Models;
using System.Threading.Tasks;
using Elrarel.Web.Users.Models;


using Elrarel.Web.DAL;
using Elrarel.Share.Extensions;

using System.Data.Entity;
using Elrarel.Web.Share.Security;
using static Elrarel.Web.Share.SystemSettings;

namespace Elrarel.Web.PcPos.Controllers
{
    [Authorize()]
    [ShowInSwagger(true, "Developers")]
    public class PcPosUserInfoController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> UserInfo(string userName)
        {
            return await UsersInfoService.UserInfoAsync(userName);

        }
        /// <summary>
        /// type is a simple type, so Web API reads it from the query string just like nationalCode.
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> UserInfoByNationalCode([FromUri] string nationalCode, int type)
        {
            return await UsersInfoService.UserInfoByNationalCodeAsync(nationalCode, type);

        }
        /// <summary>
        /// Overrides the class-level Authorize so that unauthenticated callers can log in.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        public async Task<ServiceResult> Login(string userName, string password)
        {
            return await UsersInfoService.LoginAsync(userName, password);
        }
        [HttpPost]
        public async Task<ServiceResult> RegisterUser([FromBody]UserRegistrationModel param)
        {
            
            // The registration model is forwarded as received, with no server-side flags set,
            // unlike the vehicle registration import.
            return await UsersInfoService.RegisterUserAsync(param);
        }
    }
}
