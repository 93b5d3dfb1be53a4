/*
 * Authenticated Web API endpoints for user lookup, registration, SMS confirmation and credential
 * checks. Each action takes its input from the query string or request body and awaits one static
 * service call. It returns that call's result unchanged. Account lookups go to
 * FennodexAccountDbService, registration and user-info calls to FennodexAccountService, password
 * checks to LDAPProviders and QUser to FennodexVehiclesDbProxyService.
 */
using Elrarel.Customize.Fennodex.ProxyServices;
using Elrarel.Customize.Fennodex.Services;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using System;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace Elrarel.Customize.Fennodex.Controllers
{
    /// <summary>
    /// Set on the class, so every action below requires an authenticated caller.
    /// </summary>
    [Authorize]
    [ShowInSwagger(true, "FennodexServices")]
    public class FennodexUserController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> PersonIndivisualInfo([FromUri] string userName)
        {
            // userName is passed through without checks, so null or empty input is handled, or
            // not, by the service.
            var result = await FennodexAccountDbService.PersonIndivisualInfoAsync(userName);
            return result;
        }

        [HttpGet]
        public async Task<ServiceResult> PersonEnterpriseInfo([FromUri] string userName)
        {

            var result = await FennodexAccountDbService.PersonEnterpriseInfoAsync(userName);
            return result;
        }

        [HttpGet]
        public async Task<ServiceResult> CellPhoneByNationalCode([FromUri] string nationalCode)
        {
            var result = await FennodexAccountDbService.CellPhoneByNationalCodeAsync(nationalCode);
            return result;
        }

        [HttpPost]
        public async Task<ServiceResult> IndividualRegister([FromBody] PersonIndividualPostModel item)
        {
            // Web API binds a missing or unreadable body to null, and that null reaches the
            // service as is.
            var result = await FennodexAccountService.IndividualRegisterAsync(item);
            return result;
        }

        [HttpPost]
        public async Task<ServiceResult> ConfirmSMSCode([FromBody] ConfirmRegistrationSMSModel item)
        {
            var result = await FennodexAccountService.ConfirmSMSCodeAsync(item);
            return result;
        }
        [HttpPost]
        public async Task<ServiceResult> ResendSMSCode([FromBody] ResendRegistrationSMSModel item)
        {
            var result = await FennodexAccountService.ResendSMSCodeAsync(item);
            return result;
        }
        [HttpPost]
        public async Task<ServiceResult> EnterpriseRegister([FromBody] PersonEnterpriseModel item)
        {
            var result = await FennodexAccountService.EnterpriseRegisterAsync(item);
            return result;
        }
        [HttpGet]
        public async Task<ServiceResult> UserInfoByMobileNumber([FromUri] string mobileNumber)
        {
            var result = await FennodexAccountService.UserInfoByMobileNumberAsync(mobileNumber);
            return result;
        }
        [HttpGet]
        public async Task<ServiceResult> UserInfo([FromUri] string username)
        {
            var result = await FennodexAccountService.UserInfoAsync(username);
            return result;
        }
        [HttpPost]
        public async Task<ServiceResult> ValidateUserPass([FromBody] Elrarel.Models.Users.UserPassModel userPass, [FromUri] bool isAdmin)
        {

            // Both values are URL-decoded first, so "a%40b" arrives as "a@b", and a literal "+"
            // becomes a space unless the client sends it as "%2B"; isAdmin comes from the query
            // string.
            var result = await Elrarel.Web.Share.LDAPProviders.ValidateUserPassAsync(HttpUtility.UrlDecode(userPass.username), HttpUtility.UrlDecode(userPass.password), isAdmin);
            return result;
        }
        [HttpGet]
        public async Task<ServiceResult> UserLdapDisplayName([FromUri] string userName)
        {

            var result = await FennodexAccountService.UserLdapDisplayNameAsync(userName);
            return result;
        }
        [HttpGet]
        public async Task<ServiceResult> RegisterLocalUserViaLdap([FromUri] string userName)
        {

            // Every call passes the constant 0 as the second argument, so the client cannot set
            // it.
            var result = await FennodexAccountService.RegisterLocalUserViaLdapAsync(userName, 0);
            return result;
        }

        [HttpGet]
        public async Task<object> QUser([FromUri] string param)
        {
            // Returns object rather than ServiceResult, so the response has whatever shape the
            // proxy produces.
            return await FennodexVehiclesDbProxyService.QUserAsync(param);
        }
    }
}
