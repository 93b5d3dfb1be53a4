/*
 * Answers the PC-POS client's questions about users. The two lookups find one non-deleted user, by
 * user name or by national code or id, and pass it to userInfoResultAsync, which adds the wallet
 * balance. Login and registration forward to CLogin and UsersService. RegisterRequestingUserAsync
 * runs before a driver's licence import: it records the requesting office, registers a new user,
 * and returns null when the import may go on.
 */
using Elrarel.Payment.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.PcPos.Models;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Users.Models;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using static Elrarel.Web.Share.Const;

namespace Elrarel.Web.PcPos.Services
{
    /// <summary>کاربران برنامه PC-POS دفاتر: مشخصات و موجودی کیف پول، ورود و ثبت نام</summary>
    public class UsersInfoService
    {
        static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task<ServiceResult> UserInfoAsync(string userName)
        {
            try
            {
                var db = DbInstance;
                var selectedUser = await db.Users.AsNoTracking().FirstOrDefaultAsync(p => p.UserName == userName && p.IsDeleted != true);
                return await userInfoResultAsync(selectedUser);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(MESSAGE_UN_SUCCESS);
            }
        }

        /// <summary>
        /// کاربر با کد ملی (اشخاص حقیقی) یا شناسه ملی (اشخاص حقوقی)؛ type نوع مالکیت ناوگان است (OwnershipTypes)
        /// </summary>
        public static async Task<ServiceResult> UserInfoByNationalCodeAsync(string nationalCode, int type)
        {
            try
            {
                var db = DbInstance;
                var q = db.Users.AsNoTracking().Where(p => p.IsDeleted != true);
                // Type 1 (Private) searches NationalCode; every other value, including unknown
                // ones, searches NationalId, so the nationalCode argument carries either number.
                var selectedUser = type == (int)OwnershipTypes.Private
                    ? await q.FirstOrDefaultAsync(p => p.NationalCode == nationalCode)
                    : await q.FirstOrDefaultAsync(p => p.NationalId == nationalCode);
                return await userInfoResultAsync(selectedUser);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(MESSAGE_UN_SUCCESS);
            }
        }

        public static async Task<ServiceResult> LoginAsync(string userName, string password)
        {
            return await CLogin.Login(userName, password, null, CLogin.JwtAuthenticationType);
        }

        public static async Task<ServiceResult> RegisterUserAsync(UserRegistrationModel param)
        {
            return await Elrarel.Web.Controllers.UsersService.RegisterUserAsync(param);
        }

        /// <summary>
        /// درخواست پروانه از دفتر: نام کاربری دفتر درخواست کننده در param و ثبت نام کاربری که نام کاربری ندارد؛
        /// خطای ثبت نام (جز کاربر تکراری) برگردانده می شود و در غیر این صورت null
        /// </summary>
        public static async Task<ServiceResult> RegisterRequestingUserAsync(UserRegistrationModel param)
        {
            // At most one of the two blocks applies, since a user has a single SecurityGroupId. An
            // operator records the office's name from OfficeUsername, and a manager records its
            // own UserName; anyone else leaves param as the caller sent it.
            if (Elrarel.Web.Share.Security.CurrentUser.IsAuthenticated && Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId == (int)UserSecurityGroups.OfficeOperator)
            {
                param.RequestedBy_OfficeUsername = Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername;
            }
            if (Elrarel.Web.Share.Security.CurrentUser.IsAuthenticated && Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId == (int)UserSecurityGroups.OfficeManager)
            {
                param.RequestedBy_OfficeUsername = Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.UserName;
            }

            // Registration is tried only for a person with no user name; when a name is given, it
            // is skipped and null is returned.
            if (param.UserName.IsNullOrEmptyOrWhiteSpace())
            {
                var registerUserResult = await RegisterUserAsync(param);
                // A failure whose message contains تکراری is treated as an existing user, and so
                // is a failure with an empty message. Only other failures are returned, re-wrapped
                // with the message alone.
                if (!registerUserResult.IsSuccessful && !registerUserResult.Message.IsNullOrEmptyOrWhiteSpace() && !registerUserResult.Message.Contains("تکراری"))
                {
                    return ServiceResult.GetUnSuccessful(registerUserResult.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// A missing user gives the not-found failure. Otherwise the wallet balance is asked for by
        /// user name: Balance is null when that call fails, and a null FleetOwnershipTypeId becomes
        /// 0.
        /// </summary>
        private static async Task<ServiceResult> userInfoResultAsync(DAL.Users selectedUser)
        {
            if (selectedUser == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر مورد نظر یافت نشد");
            }

            var balanceResult = await WalletService.BalanceAsync(selectedUser.UserName);

            return ServiceResult.GetSuccessful(MESSAGE_SUCCESS, new UserInfoInquiryModel()
            {
                UserId = selectedUser.UserId,
                Username = selectedUser.UserName,
                MobileNumber = selectedUser.MobileNumber,
                FullName = selectedUser.FullName,
                Balance = balanceResult.IsSuccessful ? balanceResult.ReturnValue.ToInt64(false) : (long?)null,
                FleetOwnershipTypeId = selectedUser.FleetOwnershipTypeId.GetValueOrDefault()
            });
        }
    }
}
