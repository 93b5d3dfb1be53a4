/*
 * Exposes user-account operations as Web API actions: self-registration, activation codes,
 * password resets, blocking, activation and permission lookups. Almost every action forwards to
 * the static UsersService and returns its result. Many actions share UsersParamModel as a body or
 * query bag, and each reads only the fields it needs. Registration and LDAP validation first
 * branch on SystemSettings.Customize, which sends the Fennodex customization to
 * FennodexAccountService or refuses the call. The class requires authentication, and only the
 * registration, activation-code and random-password-reset actions opt out with AllowAnonymous.
 */
using Elrarel.Models.Security;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms;
using Elrarel.Web.Users;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using Elrarel.Web.Users.Models;
using PA.Framework;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.SessionState;
using System.DirectoryServices.AccountManagement;
using System.Net.Http;
using Elrarel.Customize.Fennodex.Services;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class UsersController : ApiController, IRequiresSessionState
    {

        /// <summary>
        /// When the current user has no office username, the action returns a fixed message in its
        /// place. Callers therefore get a string either way and must compare its content to tell
        /// the two cases apart.
        /// </summary>
        [HttpGet]
        public string GetOfficeUsername()
        {
            if (CurrentUser.CurrentUserInfo.OfficeUsername.IsNullOrEmptyOrWhiteSpace())
                return "شما به عنوان دفاتر وارد نشده اید";
            else
                return CurrentUser.CurrentUserInfo.OfficeUsername;

        }

        /// <summary>
        /// Server-side settings overwrite whatever the client sent for these flags, because they
        /// are assigned after model binding. A missing body leaves item null, and the first
        /// assignment then throws.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public async Task<ServiceResult> IndividualRegister([FromBody] UserRegistrationModel item)
        {
            item.IsValidateCellPhoneNeeded = Web.Share.SystemSettings.DbSettingItems.UserRegisteration_Web_ValidateMobileNo;
            item.IsValidateNationalCodeNeeded = Web.Share.SystemSettings.DbSettingItems.UserRegisteration_Web_ValidateNationalCode;
            item.IsPersonalUser = true;
            item.IsActive = false;
            // Registration counts as complete only when national-code validation is switched on,
            // matching the flag set above.
            item.IsComplatedRegistration = Web.Share.SystemSettings.DbSettingItems.UserRegisteration_Web_ValidateNationalCode;
            item.FleetOwnershipTypeId = 1;
            // The national code doubles as the login name, so any UserName the client sent is
            // discarded.
            item.UserName = item.NationalCode;

            // Under the Fennodex customization, self-registration is refused with a failure
            // result, and the fields set above go unused.
            switch (SystemSettings.Customize)
            {
                case Share.Enums.CustomizeEnums.Fennodex:
                    return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است");
                default:
                    return
                        await UsersService.RegisterUserAsync(item);
            }
        }

        /// <summary>
        /// Same flow as IndividualRegister, but the user is marked non-personal. UserName,
        /// FleetOwnershipTypeId and the completion flag stay as the client sent them.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public async Task<ServiceResult> EnterpriseRegister([FromBody] UserRegistrationModel item)
        {
            item.IsValidateCellPhoneNeeded = Web.Share.SystemSettings.DbSettingItems.UserRegisteration_Web_ValidateMobileNo;
            item.IsValidateNationalCodeNeeded = Web.Share.SystemSettings.DbSettingItems.UserRegisteration_Web_ValidateNationalCode;
            item.IsPersonalUser = false;
            item.IsActive = false;

            switch (SystemSettings.Customize)
            {
                case Share.Enums.CustomizeEnums.Fennodex:
                    return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است");
                default:
                    return await UsersService.RegisterUserAsync(item);
            }
       }

        /// <summary>
        /// No binding attribute is needed here: a simple string parameter binds from the query
        /// string by default.
        /// </summary>
        [HttpGet]
        public TActiveDirectoryUserInformation GetActiveDirectoryUserInformation(string userName) =>
            CSecurityUser.GetActiveDirectoryUserInformation(userName);

        /// <summary>
        /// For Fennodex, the name is resolved through LDAP and a local user is registered. Every
        /// other customization only looks up the full name.
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> ValidateLdapUserName([FromUri] string userName)
        {
            switch (SystemSettings.Customize)
            {
                case Share.Enums.CustomizeEnums.Fennodex:
                    var fennodexUserservice = await FennodexAccountService.RegisterLocalUserViaLdapAsync(userName);
                    if (fennodexUserservice.IsSuccessful)
                    {
                        // ReturnValue is cast to the DAL user type, so a successful result
                        // carrying any other type would throw here.
                        var userInfo = (Web.DAL.Users)fennodexUserservice.ReturnValue;
                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, userInfo.FullName);
                    }
                    // A failed LDAP registration breaks out to the final return. That return
                    // reuses the not-defined message instead of the service's own failure.
                    break;
                     default:
                    return UsersService.FullNameByUserName(userName);
            }
            return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است");
        }

        /// <summary>
        /// FromUri binds the whole UsersParamModel from the query string, so UserId arrives as a
        /// query parameter.
        /// </summary>
        [HttpGet]
        public object GetByUserId([FromUri] UsersParamModel param) => UsersService.GetByUserId(param.UserId);

        [PaQueryable]
        [HttpGet]
        public IQueryable GetSimpleList() => UsersService.GetSimpleList();

        [HttpPost]
        public ServiceResult FullNameByUserName([FromBody] UsersParamModel param) => UsersService.FullNameByUserName(param.UserName);

        /// <summary>
        /// This action has no verb attribute and its name starts with no verb prefix, so Web API
        /// treats it as POST by convention.
        /// </summary>
        public ServiceResult AdminResetPasswordByUserPass([FromBody] UsersParamModel param) => UsersService.AdminResetPasswordByUserPass(param.UserName, param.Password);

        [HttpPost]
        public ServiceResult AdminResetPassByUserId([FromBody] UsersParamModel param) => UsersService.AdminResetPassByUserId(param.UserId, param.Password);

        [HttpPost]
        public async Task<ServiceResult> AdminResetRandomPasswordByUserId([FromBody] UsersParamModel param) => await UsersService.AdminResetRandomPasswordByUserIdAsync(param.UserId);

        [HttpPost]
        public async Task<ServiceResult> UpdateUserFullNameByUserIdManually([FromBody] UsersParamModel param) =>
            await UsersService.UpdateUserFullNameByUserIdManuallyAsync(param);

        [HttpPost]
        public async Task<ServiceResult> UpdateUserFullNameByUserIdViaServices([FromBody] UsersParamModel param) =>
            await UsersService.UpdateUserFullNameByUserIdViaServicesAsync(param.UserId);

        [HttpPost]
        public async Task< ServiceResult> UpdateMobileNumberByUserId([FromBody] UsersParamModel param) => await UsersService.UpdateMobileNumberByUserIdAsync(param.UserId, param.MobileNumber);

        [HttpPost]
        public ServiceResult OfficeToggle([FromBody] UsersParamModel param) => UsersService.OfficeToggle(param.UserId);

        [HttpPost]
        public ServiceResult DeActiveByUserid([FromBody] UsersParamModel param) => UsersService.DeActiveByUserid(param.UserId);

        [HttpPost]
        public ServiceResult ActiveByUserid([FromBody] UsersParamModel param) => UsersService.ActiveByUserid(param.UserId);

        [HttpPost]
        public ServiceResult DeleteUserByUserId([FromBody] UsersParamModel param) => UsersService.DeleteUserByUserId(param.UserId);

        /// <summary>
        /// Both filters are nullable query values and are passed through unchanged.
        /// </summary>
        [HttpGet]
        [PaQueryable]
        public async Task<IQueryable> GetAllUsers(int? securityType, bool? isActive) =>
         await UsersService.GetAllUsersAsync(securityType, isActive);

        [HttpPost]
        public async Task<ServiceResult> SetIpPos([FromBody] UsersParamModel param) => await UsersService.SetIpPosAsync(param.IP, param.UserId);

        [HttpGet]
        [PaQueryable]
        public IQueryable SpecialUsers() => UsersService.SpecialUsers();

        [HttpPost]
        public async Task<ServiceResult> SaveSpecialAccess([FromBody] UsersParamModel param) => await UsersService.SaveSpecialAccessAsync(param);

        [HttpPost]
        public async Task<ServiceResult> DeleteSpecialAccess([FromBody] UsersParamModel param) => await UsersService.DeleteSpecialAccessAsync(param.UserId);

        [HttpGet]
        public IQueryable BlockedUsers() => UsersService.BlockedUsers();

        [HttpPost]
        public ServiceResult UnBlockUser([FromBody] UsersParamModel param) => UsersService.UnBlockUser(param.UserName);

        [HttpPost]
        public ServiceResult BlockUser([FromBody] UsersParamModel param) => UsersService.BlockUser(param.UserName);

        /// <summary>
        /// Anonymous; the code is passed together with the user name and mobile number, so all
        /// three come from the body.
        /// </summary>
        [AllowAnonymous]
        [HttpPost]
        public ServiceResult ClientConfirmActivationCode([FromBody] UsersParamModel param) =>
          UsersService.ClientConfirmActivationCode(param.ActivationCode, param.UserName, param.MobileNumber);

        [AllowAnonymous]
        [HttpPost]
        public async Task<ServiceResult> ClientRequestActivationCode([FromBody] UsersParamModel param) =>
             await UsersService.ClientRequestActivationCode(param.UserName, param.MobileNumber);

        [HttpGet]
        public object ClientGetCurrentUserInfo() => UsersService.ClientGetCurrentUserInfo();

        [HttpPost]
        public ServiceResult ClientSetCurrentUserPassword([FromBody] UsersParamModel param) =>
            UsersService.ClientSetCurrentUserPassword(param.NewPassword, param.CurrentPassword);

        /// <summary>
        /// Anonymous, so the account is identified only by the national code and mobile number in
        /// the body; the action is also marked CaptchaNeeded.
        /// </summary>
        [AllowAnonymous]
        [HttpPost]
        [CaptchaNeeded]
        public async Task<ServiceResult> ClientResetRandomPassword([FromBody] UsersParamModel param) => await UsersService.ClientResetRandomPasswordAsync(param.NationalCodeId, param.MobileNumber);

        /// <summary>
        /// Both this action and GetUserPermission take the target user's id from the query string,
        /// not from the current user.
        /// </summary>
        [HttpGet]
        public System.Collections.IList GetAllApplicationPages([FromUri] int userId) => UsersService.GetAllApplicationPages(userId);

        [HttpGet]
        public IQueryable GetUserPermission([FromUri] int userId) => UsersService.GetUserPermission(userId);

    }
}
