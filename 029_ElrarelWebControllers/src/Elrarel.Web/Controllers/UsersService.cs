/*
 * Handles user-account work for the web layer as static methods, each returning a ServiceResult, a
 * projection or a deferred query. Every method takes one fresh ElrarelEntities from DbInstance,
 * loads or filters Users and related sets, edits the tracked entities and commits them with a
 * single SaveChanges on that same context. Several flows call outside proxies. GsbProxyService
 * handles SabtAhval, SabtSherkat and Shahkar lookups, and SmsProxyService texts passwords and
 * activation codes. Passwords are stored only as HashSHA512 output, and random values come from
 * GenerateSecureNumber or GeneratePassword. Many methods return early when
 * SystemSettings.Customize is Fennodex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Security;
using Elrarel.Customize.Fennodex.Services;
using Elrarel.Models.Core;
using Elrarel.Models.Security;
using Elrarel.Models.SMS;
using Elrarel.Monitoring;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utility;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Share.Security;
using Enums = Elrarel.Web.Share.Enums;
using static Elrarel.Web.Share.Security.UserInfo;
using Elrarel.Web.Users.Models;
using Newtonsoft.Json;
using PA.Framework;

namespace Elrarel.Web.Controllers
{
    /// <summary>
    /// The class holds no instance state. The only shared piece is the DbInstance property, so two
    /// methods never share a context, and unsaved changes in one call cannot be seen by another.
    /// </summary>
    public class UsersService
    {
        /// <summary>
        /// Builds a new ElrarelEntities on every read instead of caching one. Each method reads it
        /// once into a local, so the query that finds an entity and the SaveChanges that writes it
        /// run on the same context. Reading DbInstance a second time would give another context
        /// that does not track the first one's entities.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// Projects four columns of the matching user into an anonymous object. FirstOrDefault
        /// gives null for an unknown id, and any exception during the query also becomes null, so
        /// callers cannot tell a missing user from a failed read.
        /// </summary>
        public static object GetByUserId(int userId)
        {
            try
            {
                var context = DbInstance;

                return context.Users.Where(p => p.UserId == userId).Select(p => new
                {
                    p.UserName,
                    p.FullName,
                    p.LastLoginDate,
                    p.SecurityGroupId
                }).FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a deferred query: nothing runs here, and the SQL executes when the caller
        /// enumerates it, on the context created in this call. IsDeleted != true keeps rows whose
        /// flag is false or null and drops only rows flagged true.
        /// </summary>
        public static IQueryable GetSimpleList()
        {
            var context = DbInstance;
            var list = context.Users
                .Where(p => p.IsDeleted != true)
                .Select(p => new { p.UserId, p.FullName, p.UserName, p.LastLoginDate });

            return list;
        }

        public static ServiceResult FullNameByUserName(string userName)
        {
            var context = DbInstance;
            // The vwUsers view supplies the IsDeleted, IsDeActivated and FullName values checked
            // below. An unknown user name returns a failure before any flag is read.
            var userInfo = context.vwUsers.FirstOrDefault(p => p.UserName == userName);
            if (userInfo == null)
            {
                return ServiceResult.GetUnSuccessful("یافت نشد");
            }

            // The deleted flag is tested before the deactivated one, so a user with both gets the
            // deleted message. Only a user passing both checks gets FullName as the result's
            // value.
            if (userInfo.IsDeleted.ToBool()) return ServiceResult.GetUnSuccessful("کاربر حذف شده است");
            if (userInfo.IsDeActivated.ToBool()) return ServiceResult.GetUnSuccessful("کاربر مسدود شده است");
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, userInfo.FullName);
        }


        /// <summary>
        /// Finds the user by exact UserName and overwrites Password with the SHA-512 hash of the
        /// given text. No length rule applies here, unlike AdminResetPassByUserId.
        /// </summary>
        public static ServiceResult AdminResetPasswordByUserPass(string username, string password)
        {
            var db = DbInstance;
            var selectedUser = db.Users.FirstOrDefault(x => x.UserName == username);
            if (selectedUser == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
            }

            try
            {
                var newPasswordHash = HashingTools.HashSHA512(password);
                selectedUser.Password = newPasswordHash;
                var result = db.SaveChanges();
                // SaveChanges returns the number of written rows. A count of zero is reported as a
                // storage failure, and any exception while hashing or saving gives the same
                // message.
                return result > 0
                    ? ServiceResult.GetSuccessful("رمز عبور با موفقیت تغییر کرد")
                    : ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
            }
            catch (Exception e)
            {
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
            }
        }

        /// <summary>
        /// Follows the AdminResetPasswordByUserPass flow but selects by UserId and rejects
        /// passwords shorter than five characters before hashing. For example, "abcd" (length 4)
        /// fails and "abcde" passes. A null password throws on Length outside the try block, so
        /// that exception reaches the caller.
        /// </summary>
        public static ServiceResult AdminResetPassByUserId(int userId, string password)
        {
            var db = DbInstance;
            var selectedUser = db.Users.FirstOrDefault(x => x.UserId == userId);
            if (selectedUser == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
            }

            if (password.Length < 5)
            {
                return ServiceResult.GetUnSuccessful("رمز عبور کمتر از 5 حرف می باشد");
            }

            try
            {
                var newPasswordHash = HashingTools.HashSHA512(password);
                selectedUser.Password = newPasswordHash;
                var result = db.SaveChanges();
                return result > 0
                    ? ServiceResult.GetSuccessful("رمز عبور با موفقیت تغییر کرد")
                    : ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
            }
            catch (Exception e)
            {
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
            }
        }

        /// <summary>
        /// Generates a seven-digit numeric password, stores its hash, then texts the user name and
        /// the plain password to the stored mobile number. The save comes before the SMS, so when
        /// the send fails the new password is already in effect while the method returns a failure
        /// result.
        /// </summary>
        public static async Task<ServiceResult> AdminResetRandomPasswordByUserIdAsync(int userId)
        {
            var db = DbInstance;
            var selectedUser = db.Users.FirstOrDefault(x => x.UserId == userId);
            if (selectedUser == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
            }

            try
            {
                // GenerateSecureNumber never returns its upper bound. With these bounds the range
                // is 8888888, so the results run from 1111111 to 9999998.
                int newPassword = GenerateSecureNumber(1111111, 9999999);
                var newPasswordHash = HashingTools.HashSHA512(newPassword.ToString());
                selectedUser.Password = newPasswordHash;
                // Convert.ToBoolean on the row count is true for any nonzero count, so one or more
                // written rows counts as success.
                var result = Convert.ToBoolean(db.SaveChanges());

                if (result)
                {
                    // The message carries the password in clear text for the SMS; only the hash
                    // goes to the database.
                    string message = "نام کاربری : " + selectedUser.UserName;
                    message = message + Environment.NewLine + "کلمه عبور : " + newPassword.ToString();

                    //send sms via proxy gateway
                    var smsResult = await ProxyServices.Services.SmsProxyService.SendSaveSmsAsync(
                        new SendSmsModel()
                        {
                            MessageBody = message,
                            MobileNumber = selectedUser.MobileNumber.ToLong(),
                            SystemMessageId = (int)Enums.SmsEnums.ActiveCode,
                            ToUserName = selectedUser.UserName,
                            FnKeyId = selectedUser.UserId,
                            PlateNo = 0,
                            NationalCode = null,
                            ExtraInfo = null,
                            WithHeader = true,
                            WithRef = true,
                            SubSystemId = (int?)Share.Enums.SubSystemEnums.BackOffice
                        });
                    if (!smsResult.IsSuccessful)
                    {
                        return ServiceResult.GetUnSuccessful("خطا در ارسال پیام کوتاه");
                    }

                    return ServiceResult.GetSuccessful("رمز عبور با موفقیت تغییر کرد");
                }

                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
            }
            catch (Exception ex)
            {
                // Any failure, including an exception from the SMS proxy, is logged through
                // ElmahLog and then reported with the storage-error message.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
            }
        }

        /// <summary>
        /// Sets a user's name from operator input. The Fennodex customization refuses at once.
        /// Otherwise the account kind decides which fields are written: an empty NationalId marks a
        /// personal account and a filled one an organization.
        /// </summary>
        public static async Task<ServiceResult> UpdateUserFullNameByUserIdManuallyAsync(UsersParamModel param)
        {
            switch (SystemSettings.Customize)
            {
                case Enums.CustomizeEnums.Fennodex:
                    return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است");
                default:
                    try
                    {
                        var db = DbInstance;
                        var selectedUser = db.Users.FirstOrDefault(p => p.UserId == param.UserId);
                        if (selectedUser == null)
                        {
                            return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
                        }

                        var nationalCode = selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace()
                            ? selectedUser.NationalCode
                            : selectedUser.ManagerNationalCode;
                        var nationalId = selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace()
                            ? ""
                            : selectedUser.NationalId;


                        var numericBirthDate = selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace()
                            ? selectedUser.BirthDate.ToShamsiShortNumber()
                            : selectedUser.ManagerBirthDate.ToShamsiShortNumber();

                        // Personal accounts need both first and last name. FirstName is trimmed
                        // before storing, but LastName is stored as sent.
                        if (selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace())
                        {
                            //update personal userInfo
                            if (param.FirstName.IsNullOrEmptyOrWhiteSpace() || param.LastName.IsNullOrEmptyOrWhiteSpace())
                            {
                                return ServiceResult.GetUnSuccessful("نام و نام خانوادگ را به درستی وارد سازید");
                            }

                            selectedUser.Name = param.FirstName.Trim();
                            selectedUser.Family = param.LastName;
                        }
                        else
                        {
                            //update organization userInfo
                            if (param.CompanyName.IsNullOrEmptyOrWhiteSpace())
                            {
                                return ServiceResult.GetUnSuccessful("نام شرکت/سازمان را وارد سازید");
                            }

                            // For organizations the trimmed company name goes into Family and Name
                            // becomes the empty string.
                            selectedUser.Name = "";
                            selectedUser.Family = param.CompanyName.Trim();
                        }
                        // The stored procedure runs only after SaveChanges has committed the new
                        // name, and it receives the user's id, so it works from the saved row. An
                        // exception in either step is returned as the failure text.
                        db.SaveChanges();
                        db.spUserInfoUpdateInAllTablesFromAccessUsers(selectedUser.UserId);
                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                    }
                    catch (Exception e)
                    {
                        return ServiceResult.GetUnSuccessful(e.Message);
                    }
            }

        }


        /// <summary>
        /// Refreshes a user's name through GsbProxyService. Personal accounts (empty NationalId)
        /// are looked up with their own NationalCode and BirthDate, and organizations with
        /// ManagerNationalCode and ManagerBirthDate. Organizations may also take their Name from
        /// SabtSherkat_CompanyInfoAsync. Unlike the other update methods, an exception here is
        /// written to the console and rethrown to the caller.
        /// </summary>
        public static async Task<ServiceResult> UpdateUserFullNameByUserIdViaServicesAsync(int userId)
        {
            var db = DbInstance;
            var customize = SystemSettings.Customize;
            switch (customize)
            {
                case Enums.CustomizeEnums.Fennodex:
                    return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است");
                default:
                    try
                    {

                        var selectedUser = db.Users.FirstOrDefault(p => p.UserId == userId);
                        if (selectedUser == null)
                        {
                            return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
                        }

                        var nationalCode = selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace()
                            ? selectedUser.NationalCode
                            : selectedUser.ManagerNationalCode;
                        var nationalId = selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace()
                            ? ""
                            : selectedUser.NationalId;


                        var numericBirthDate = selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace()
                            ? selectedUser.BirthDate.ToShamsiShortNumber()
                            : selectedUser.ManagerBirthDate.ToShamsiShortNumber();

                        var serviceResult = await ProxyServices.Services.GsbProxyService.SabtAhval_PersonInfoAsync(numericBirthDate,
                           nationalCode, false);
                        if (!serviceResult.IsSuccessful) return ServiceResult.GetUnSuccessful("خطا در بازیابی سرویس ثبت احوال");
                        // ReturnValue is turned back into a string and parsed as JSON into
                        // ServiceIdentityViewModel, with JalaliDateTimeConverter passed as a
                        // converter.
                        var tempResult = JsonConvert.DeserializeObject<ServiceIdentityViewModel>(serviceResult.ReturnValue.ToString(),
                               new JalaliDateTimeConverter());
                        if (selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace())
                        {
                            selectedUser.Name = tempResult.FirstName;
                            selectedUser.Family = tempResult.LastName;

                        }
                        else
                        {
                            //is org
                            selectedUser.ManagerName = tempResult.FirstName + " " + tempResult.LastName;
                            // The Family written here for organizations is always replaced by an
                            // empty string in the block below, because both of its branches clear
                            // Family. ManagerName, set on the line above, keeps the joined first
                            // and last name.
                            selectedUser.Family = tempResult.FirstName + " " + tempResult.LastName;
                        }
                        //update organization info
                        if (!selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace())
                        {
                            // When GSB_SabtSherkat_IsActive is on, the company name comes from
                            // SabtSherkat_CompanyInfoAsync, and its ReturnValue is cast directly
                            // to EstelamSabtSherkatModel. When the setting is off, an existing
                            // Name is kept and an empty one gets a fixed placeholder text.
                            if (SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive)
                            {
                                var serviceResultComp = await ProxyServices.Services.GsbProxyService.SabtSherkat_CompanyInfoAsync(
                                     selectedUser.NationalId, false);
                                if (!serviceResultComp.IsSuccessful)
                                    return ServiceResult.GetUnSuccessful(
                                        "خطا در بازیابی سرویس ثبت شرکت ها");
                                var tempProxyResult = (EstelamSabtSherkatModel)serviceResultComp.ReturnValue;
                                selectedUser.Name = tempProxyResult.name;
                                selectedUser.Family = "";
                            }
                            else
                            {
                                selectedUser.Name =
                                    selectedUser.Name.IsNullOrEmptyOrWhiteSpace()
                                        ? "در دست استعلام"
                                        : selectedUser.Name;
                                selectedUser.Family = "";
                            }

                        }
                        // The stored procedure runs after SaveChanges here too, so it sees the
                        // saved name fields.
                        db.SaveChanges();
                        db.spUserInfoUpdateInAllTablesFromAccessUsers(selectedUser.UserId);
                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        throw;
                    }
            }

        }

        /// <summary>
        /// Changes a user's mobile number. The Fennodex customization refuses. Otherwise the number
        /// is checked for reuse, and personal accounts must also pass Shahkar_MobileValidationAsync
        /// against their NationalCode. Only then is the new value saved and the stored procedure
        /// run.
        /// </summary>
        public static async Task<ServiceResult> UpdateMobileNumberByUserIdAsync(int userId, string newMobileNumber)
        {

            switch (SystemSettings.Customize)
            {
                case Enums.CustomizeEnums.Fennodex:
                    return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است");
                default:
                    try
                    {
                        var db = DbInstance;
                        // Right(10) takes the last ten characters, so "09123456789" and
                        // "9123456789" both give "9123456789". Because the duplicate test uses
                        // Contains on that tail, stored numbers with or without the leading zero
                        // are both matched.
                        var mobileNumber = newMobileNumber.Right(10);

                        if (db.Users.Any(p => p.MobileNumber.Contains(mobileNumber)))
                        {
                            return ServiceResult.GetUnSuccessful("شماره موبایل مورد نظر ، تکراری است.");
                        }
                        var selectedUser = db.Users.FirstOrDefault(p => p.UserId == userId);
                        if (selectedUser == null)
                        {
                            return ServiceResult.GetUnSuccessful(
                                "کاربر در بارانه یافت نشد ");
                        }
                        // Only accounts without a NationalId go through
                        // Shahkar_MobileValidationAsync; organization accounts skip it.
                        if (selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace())//is personal
                        {
                            var shahkarServiceResult = await ProxyServices.Services.GsbProxyService.Shahkar_MobileValidationAsync(
                                    newMobileNumber, selectedUser.NationalCode, false);
                            if (!shahkarServiceResult.IsSuccessful)
                            {
                                // UnhandledError separates a failure to reach the validation
                                // service from a negative answer, and each case gets its own
                                // message.
                                return shahkarServiceResult.UnhandledError
                                    ? ServiceResult.GetUnSuccessful(
                                        "ارتباط با سرویس اعتبار سنجی شماره موبایل برقرار نشد")
                                    : ServiceResult.GetUnSuccessful("مالکیت شماره موبایل مورد تایید قرار نگرفت");
                            }
                        }

                        // The full string is stored as sent, not the ten-character tail used in
                        // the duplicate check.
                        selectedUser.MobileNumber = newMobileNumber;
                        db.SaveChanges();
                        db.spUserInfoUpdateInAllTablesFromAccessUsers(selectedUser.UserId);
                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);

                    }
                    catch (Exception ex)
                    {
                        ex.ElmahLog();
                        return ServiceResult.GetUnSuccessful("خطا در به  روزرسانی شماره موبایل");
                    }
            }
        }


        /// <summary>
        /// Cycles IsOffice through three states: null becomes true, true becomes false, and false
        /// becomes true. A user whose flag was never set is therefore marked true after the first
        /// call.
        /// </summary>
        public static ServiceResult OfficeToggle(int userid)
        {
            var db = DbInstance;
            var userInDb = db.Users.Where(x => x.UserId == userid).FirstOrDefault();
            if (userInDb == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
            }

            try
            {
                userInDb.IsOffice = userInDb.IsOffice == null ? true : userInDb.IsOffice == true ? false : true;
                var result = db.SaveChanges();
                // A zero row count gets the retry message. Exceptions are logged, and their
                // message is passed as the result's second argument.
                return result > 0
                    ? ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد")
                    : ServiceResult.GetUnSuccessful("متاسفانه ذخیره سازی انجام نشد لطفا مجددا اقدام کنید");
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی لطفا مجددا اقدام کنید", ex.Message);
            }
        }


        /// <summary>
        /// Sets IsActive to false without removing the row; ActiveByUserid sets it back. An unknown
        /// id returns not-found without saving.
        /// </summary>
        public static ServiceResult DeActiveByUserid(int userid)
        {
            var db = DbInstance;
            var user = db.Users.Where(x => x.UserId == userid).FirstOrDefault();
            try
            {
                if (user == null)
                {
                    return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
                }

                user.IsActive = false;
                if (Convert.ToBoolean(db.SaveChanges()))
                {
                    return ServiceResult.GetSuccessful("کاربر غیر فعال شد");
                }

                return ServiceResult.GetUnSuccessful("متاسفانه کاربر غیر فعال نشد");
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("متاسفانه کاربر غیر فعال نشد", ex.Message);
            }
        }


        /// <summary>
        /// Mirrors DeActiveByUserid, with IsActive set to true.
        /// </summary>
        public static ServiceResult ActiveByUserid(int userid)
        {
            var db = DbInstance;
            var user = db.Users.Where(x => x.UserId == userid).FirstOrDefault();
            try
            {
                if (user == null)
                {
                    return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
                }

                user.IsActive = true;
                if (Convert.ToBoolean(db.SaveChanges()))
                {
                    return ServiceResult.GetSuccessful("کاربر  فعال شد");
                }

                return ServiceResult.GetUnSuccessful("متاسفانه کاربر  فعال نشد");
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("متاسفانه کاربر  فعال نشد", ex.Message);
            }
        }


        /// <summary>
        /// Soft delete: only IsDeleted is set to true and the row stays, so GetSimpleList stops
        /// listing the user.
        /// </summary>
        public static ServiceResult DeleteUserByUserId(int userid)
        {
            var db = DbInstance;
            var user = db.Users.Where(x => x.UserId == userid).FirstOrDefault();
            try
            {
                if (user == null)
                {
                    return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
                }

                user.IsDeleted = true;
                if (Convert.ToBoolean(db.SaveChanges()))
                {
                    return ServiceResult.GetSuccessful("کاربر  حذف  شد");
                }

                return ServiceResult.GetUnSuccessful("متاسفانه کاربر حذف نشد");
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("متاسفانه کاربر حذف نشد", ex.Message);
            }
        }

        /// <summary>
        /// Builds an untracked query over vwUsers and adds a filter only for each argument that is
        /// not null, so passing null for both returns every row. The method awaits nothing, and the
        /// query runs when the caller enumerates it.
        /// </summary>
        public static async Task<IQueryable> GetAllUsersAsync(int? securityType, bool? isActive )
        {
            var db = DbInstance;
            var localuser = db.vwUsers.AsNoTracking()
                .SetFullDate(p => p.LastLoginDate).AsQueryable();
            // With securityType 2, only rows whose SecurityGroupId is 2 remain. With isActive
            // false, rows whose IsActive is false are kept but rows where it is null are not.
            if (securityType != null)
                localuser = localuser.Where(x => x.SecurityGroupId == securityType);
            if (isActive != null)
                localuser = localuser.Where(x => x.IsActive == isActive);
            return localuser;
        }


        /// <summary>
        /// Stores the given string in PosIP as is, without a format check, and reports success
        /// without looking at the SaveChanges count.
        /// </summary>
        public static async Task<ServiceResult> SetIpPosAsync(string ip, int userId)
        {
            var db = DbInstance;
            var selectedUser = db.Users.FirstOrDefault(p => p.UserId == userId);
            if (selectedUser == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
            }

            selectedUser.PosIP = ip;
            db.SaveChanges();
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
        }


        /// <summary>
        /// Lists users whose HasSpecialAccess is true. That flag is set by SaveSpecialAccessAsync
        /// and cleared by DeleteSpecialAccessAsync, and the query is deferred like GetSimpleList.
        /// </summary>
        public static IQueryable SpecialUsers()
        {
            var context = DbInstance;
            var list = context.vwUsers
                .Where(p => p.HasSpecialAccess == true)
                .Select(p => new
                {
                    p.UserId,
                    p.FullName,
                    p.UserName,
                    p.LastLoginDate,
                    p.LastIpLogin,
                    p.SecurityGroupId,
                    p.SecurityGroupTitle
                });

            return list;
        }

        /// <summary>
        /// Replaces a user's page permissions as a whole. It finds the user by UserName, sets the
        /// security group, removes every existing UserPermissionPages row for that user, adds one
        /// row per submitted entry and sets HasSpecialAccess. A single SaveChanges commits all of
        /// it, so an error there leaves the old permissions in place. Any exception, including a
        /// null UserPermissions list, gives the generic failure message.
        /// </summary>
        public static async Task<ServiceResult> SaveSpecialAccessAsync(UsersParamModel param)
        {
            var db = DbInstance;

            try
            {
                var selectedUser = db.Users.FirstOrDefault(c => c.UserName == param.UserName);
                if (selectedUser == null)
                {
                    return ServiceResult.GetUnSuccessful(
                        "کاربر مورد نظر یافت نشد ، نسبت به ثبت نام / تغذیه و یا لاگین نام کاربری اقدام نمایید.");
                }

                selectedUser.SecurityGroupId = param.SecurityGroupId;

                var oldPermissions = db.UserPermissionPages.Where(p => p.UserId == selectedUser.UserId).ToList();
                db.UserPermissionPages.RemoveRange(oldPermissions);

                bool isShowParam = true;
                bool isEditParam = true;

                // Any submitted entry for a page whose ParentId is 0 is forced to show and edit,
                // whatever flags were sent for it.
                var parents = db.ApplicationPages.Where(x => x.ParentId == 0).Select(x => x.ApplicationPageId).ToList();
                foreach (var input in param.UserPermissions)
                {
                    if (parents.Contains(input.ApplicationPageId))
                    {
                        input.IsEdit = "true";
                        input.IsShow = "true";
                    }

                    // Missing flags become "false", so the switches below never call ToLower on
                    // null.
                    if (input.IsEdit == null)
                    {
                        input.IsEdit = "false";
                    }

                    if (input.IsShow == null)
                    {
                        input.IsShow = "false";
                    }

                    // Flags are matched after ToLower, so "true" and "True" both give true,
                    // "false" gives false, and the two Persian words map the same way. Any other
                    // text, such as "1" or "yes", counts as false.
                    switch (input.IsShow.ToLower())
                    {
                        case "true":
                        case "فعال":
                            {
                                isShowParam = true;
                                break;
                            }
                        case "false":
                        case "غیرفعال":
                            {
                                isShowParam = false;
                                break;
                            }
                        default:
                            {
                                isShowParam = false;
                                break;
                            }
                    }

                    switch (input.IsEdit.ToLower())
                    {
                        case "true":
                        case "فعال":
                            {
                                isEditParam = true;
                                break;
                            }
                        case "false":
                        case "غیرفعال":
                            {
                                isEditParam = false;
                                break;
                            }
                        default:
                            {
                                isEditParam = false;
                                break;
                            }
                    }

                    db.UserPermissionPages.Add(new UserPermissionPages()
                    {
                        UserId = selectedUser.UserId,
                        ApplicationPageId = input.ApplicationPageId,
                        UserName = selectedUser.UserName,
                        IsShow = isShowParam,
                        IsEdit = isEditParam
                    });
                }

                selectedUser.HasSpecialAccess = true;

                // The row count is not checked: success is returned once SaveChanges completes,
                // and InsertLog on the user runs after the commit.
                int resultCount = db.SaveChanges();
                selectedUser.InsertLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }
        /// <summary>
        /// Undoes SaveSpecialAccessAsync. It removes the user's permission rows, resets the
        /// security group to Client and clears HasSpecialAccess, all in one SaveChanges. DeleteLog
        /// runs on the removed rows only after a nonzero count.
        /// </summary>
        public static async Task<ServiceResult> DeleteSpecialAccessAsync(int userId)
        {
            var db = DbInstance;
            var selectedUser = db.Users.FirstOrDefault(p => p.UserId == userId);

            if (selectedUser == null) return ServiceResult.GetUnSuccessful("کاربر یافت نشد!");

            var selectedUserPermissions = db.UserPermissionPages.Where(p => p.UserId == userId).ToList();
            if (selectedUserPermissions.Any())
            {
                db.UserPermissionPages.RemoveRange(selectedUserPermissions);
            }

            selectedUser.SecurityGroupId = (int)SecurityGroupEnum.Client;
            selectedUser.HasSpecialAccess = false;
            int resultCount = db.SaveChanges();

            if (resultCount == 0) return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            selectedUserPermissions.DeleteLog();
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
        }

        /// <summary>
        /// A DeActiveUsers row with a null ActiveDate is an open record and marks the user as
        /// blocked. BlockUser closes such a record by filling ActiveDate.
        /// </summary>
        public static IQueryable BlockedUsers()
        {
            var db = DbInstance;
            return db.DeActiveUsers.Where(p => p.ActiveDate == null);
        }


        /// <summary>
        /// Creates the open DeActiveUsers record that BlockedUsers lists, with DeActiveDate set to
        /// now and FullName copied from Users. The user must exist in Users. If an open record
        /// already exists, nothing is added, and a successful result carries that earlier record's
        /// date.
        /// </summary>
        public static ServiceResult UnBlockUser(string userName)
        {
            var db = DbInstance;

            var userInfo = db.Users.FirstOrDefault(p => p.UserName == userName);
            if (userInfo == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
            }

            // The open-record lookup compares against the trimmed user name. The Users lookup
            // above and the new row below use userName as passed.
            var blockedUserInfo = db.DeActiveUsers.FirstOrDefault(p => p.UserName == userName.Trim() &&
                                                                       p.ActiveDate == null);
            if (blockedUserInfo != null)
            {
                return ServiceResult.GetSuccessful("کاربر مورد نظر ، در تاریخ زیر مسدود شده است" + Environment.NewLine +
                                                   "تاریخ : " + blockedUserInfo.DeActiveDate);
            }

            var newDeActiveUser = new DeActiveUsers()
            {
                UserName = userName,
                DeActiveDate = DateTime.Now,
                FullName = userInfo.FullName
            };
            db.DeActiveUsers.Add(newDeActiveUser);

            var result = db.SaveChanges();
            if (result == 0) return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);

            // InsertLog runs only after at least one row was saved.
            newDeActiveUser.InsertLog();
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
        }


        /// <summary>
        /// Closes the user's open DeActiveUsers record by setting ActiveDate to now, which drops
        /// the user from BlockedUsers. With no open record, the method saves nothing and still
        /// returns success with a message. UpdateLog runs on the Users entity, not on the closed
        /// record.
        /// </summary>
        public static ServiceResult BlockUser([FromUri] string userName)
        {
            var db = DbInstance;

            var userInfo = db.Users.FirstOrDefault(p => p.UserName == userName);
            if (userInfo == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
            }

            var blockedUserInfo = db.DeActiveUsers.FirstOrDefault(p => p.UserName == userName.Trim()
                                                                       && p.ActiveDate == null);
            if (blockedUserInfo == null)
            {
                return ServiceResult.GetSuccessful("این کاربر ، مسدود نشده است");
            }

            blockedUserInfo.ActiveDate = DateTime.Now;
            var result = db.SaveChanges();
            if (result == 0) return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);

            userInfo.UpdateLog();
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
        }


        /// <summary>
        /// Registers a new account in stages and returns at the first failure. The stages are model
        /// validation, format checks, duplicate checks, the SabtAhval identity lookup, Shahkar
        /// mobile checks, field normalisation, an optional SabtSherkat lookup, the Fennodex account
        /// match, and finally the insert. Everything before the Fennodex step runs outside the try
        /// block, so exceptions there reach the caller.
        /// </summary>
        public static async Task<ServiceResult> RegisterUserAsync(UserRegistrationModel userInfo)
        {
            var rolValidateErrorMessageList = new List<ErrorMessageViewModel>();
            long toggleFn = 0;
            var userInfoValidateErrors = userInfo.Validate();
            if (userInfoValidateErrors != null)
            {
                rolValidateErrorMessageList.AddRange(userInfoValidateErrors);
            }

            var errorMessageStr = "";
            // Appends an HTML line break after each validation message, so errors "A" and "B"
            // become "A<br/>B<br/>". Any message at all stops registration.
            foreach (var rolValidateErrorMessageItem in rolValidateErrorMessageList)
            {
                errorMessageStr = errorMessageStr + rolValidateErrorMessageItem.ErrorMessage + "<br/>";
            }

            if (rolValidateErrorMessageList.Count > 0)
                return ServiceResult.GetUnSuccessful(errorMessageStr);


            // Each identity number is format-checked only when supplied, while the mobile number
            // is always checked.
            if (!userInfo.NationalCode.IsNullOrEmptyOrWhiteSpace() &&
                !userInfo.NationalCode.ValidateNationalCode())
            {
                return ServiceResult.GetUnSuccessful("کدملی نامعتبر است");
            }

            if (!userInfo.ManagerNationalCode.IsNullOrEmptyOrWhiteSpace() &&
                 !userInfo.ManagerNationalCode.ValidateNationalCode())
            {
                return ServiceResult.GetUnSuccessful("کدملی نماینده یا مدیرعامل نامعتبر است");
            }

            if (!userInfo.NationalId.IsNullOrEmptyOrWhiteSpace() &&
              !userInfo.NationalId.ValidateNationalId())
            {
                return ServiceResult.GetUnSuccessful("شناسه ملی نامعتبر است");
            }

            if (!userInfo.MobileNumber.ValidateMobileNumber())
            {
                return ServiceResult.GetUnSuccessful("شماره موبایل نامعتبر است");
            }

            var db = DbInstance;
            var isActiveUsersDbContextSettingValue = false;
            var isUserActiveDbContextSettingValue = false;

            // Duplicates are tested by exact equality on the raw input, in the order mobile,
            // national code, national id. The first hit returns the existing user's id as the
            // result's value. AsNoTracking keeps these rows out of the context that later inserts
            // the new user.
            var mobileCache = db.Users.AsNoTracking().FirstOrDefault(p => p.MobileNumber == userInfo.MobileNumber);
            if (mobileCache != null)
            {
                return ServiceResult.GetUnSuccessful("شماره موبایل وارد شده تکراری می باشد", mobileCache.UserId);
            }

            if (!userInfo.NationalCode.IsNullOrEmptyOrWhiteSpace())
            {

                var nationalCodeCache = db.Users.AsNoTracking().FirstOrDefault(p => p.NationalCode == userInfo.NationalCode);
                if (nationalCodeCache != null)
                    return ServiceResult.GetUnSuccessful("کد ملی وارد شده تکراری می باشد", nationalCodeCache.UserId);

                nationalCodeCache = null;
            }
            if (!userInfo.NationalId.IsNullOrEmptyOrWhiteSpace())
            {

                var nationalIdCache = db.Users.AsNoTracking().FirstOrDefault(p => p.NationalId == userInfo.NationalId);
                if (nationalIdCache != null)
                    return ServiceResult.GetUnSuccessful("شناسه ملی وارد شده تکراری می باشد", nationalIdCache.UserId);

                nationalIdCache = null;
            }


            // The do-while(false) body runs exactly once. Personal users are checked with their
            // own birth date and national code, and other users with the manager's.
            if (userInfo.IsValidateNationalCodeNeeded)
            {
                isActiveUsersDbContextSettingValue = true;
                do
                {

                    ServiceResult serviceResult = null;
                    string errorMessage = "کد ملی و تاریخ تولد مطابقت ندارد";
                    bool isNationalCodeNeedChange = false;
                    long fn = 0;
                    if (userInfo.IsPersonalUser == true)
                    {
                        // The Shamsi short date string loses its slashes and is parsed as an
                        // integer, so a date printed as 1370/05/12 is sent as 13700512.
                        int numericBirthDate = Convert.ToInt32(userInfo.BirthDate.ToShamsiShortDateString().Replace("/", ""));
                        serviceResult = await ProxyServices.Services.GsbProxyService.SabtAhval_PersonInfoAsync(numericBirthDate, userInfo.NationalCode);

                        isNationalCodeNeedChange = false;
                        fn = 2;
                    }
                    else
                    {
                        int numericBirthDate = Convert.ToInt32(userInfo.ManagerBirthDate.ToShamsiShortDateString().Replace("/", ""));
                        serviceResult = await ProxyServices.Services.GsbProxyService.SabtAhval_PersonInfoAsync(numericBirthDate, userInfo.ManagerNationalCode);
                        isNationalCodeNeedChange = false;
                        fn = 3;
                    }

                    if (!serviceResult.IsSuccessful)
                    {
                        return serviceResult;
                    }
                    var tempResult = JsonConvert.DeserializeObject<ServiceIdentityViewModel>(serviceResult.ReturnValue.ToString(),
                        new JalaliDateTimeConverter());
                    // Because && binds tighter than ||, the answer is accepted when the result
                    // exists with no DetailError list, or when that list is empty. Any listed
                    // detail error rejects it with the mismatch message.
                    if (tempResult != null && tempResult.DetailError == null ||
                        (tempResult.DetailError != null && tempResult.DetailError.Count == 0))
                    {
                        // Registry values overwrite what the user typed. Personal users get their
                        // name parts, FatherName, NationalCode and ShenasnameNo replaced. Other
                        // users get ManagerName as the joined full name, and their NationalCode
                        // and ShenasnameNo also take the looked-up person's values.
                        if (userInfo.IsPersonalUser == true)
                        {
                            userInfo.Name = tempResult.FirstName.Trim();
                            userInfo.Family = tempResult.LastName.Trim();
                            userInfo.FatherName = tempResult.FatherName;
                            userInfo.NationalCode = tempResult.NationalCode;
                            userInfo.ShenasnameNo = tempResult.ShenasnameNo.ToString();
                        }
                        else
                        {
                            userInfo.ManagerName = tempResult.FirstName.Trim() + " " + tempResult.LastName.Trim();
                            userInfo.NationalCode = tempResult.NationalCode;
                            userInfo.ShenasnameNo = tempResult.ShenasnameNo.ToString();
                        }
                    }
                    else
                    {
                        errorMessage = "کد ملی و تاریخ تولد مطابقت ندارد";
                        return ServiceResult.GetUnSuccessful(errorMessage);
                    }
                    serviceResult = null;
                    tempResult = null;
                } while (false);
            }

            do
            {
                // This check is skipped when IsValidateCellPhoneNeeded is false or there is no
                // NationalCode; break leaves the once-only loop.
                if (!userInfo.IsValidateCellPhoneNeeded || userInfo.NationalCode.IsNullOrEmptyOrWhiteSpace())
                {
                    break;
                }


                // Age is counted from BirthDate, or from ManagerBirthDate when BirthDate is null.
                // The threshold 6570 is 18 × 365 days, so a birth 6000 days ago skips the mobile
                // check and one 7000 days ago takes it. If both dates are null, .Value throws.
                TimeSpan dateDifference = DateTime.Now - (userInfo.BirthDate == null
                    ? userInfo.ManagerBirthDate.Value
                    : userInfo.BirthDate.Value);
                if (dateDifference.TotalDays >= 6570) //18 year old
                {
                    ServiceResult shahkarServiceResult;
                    isUserActiveDbContextSettingValue = true;
                    // The number is parsed and reprinted with the "00000000000" format, which pads
                    // to eleven digits, so 9123456789 becomes "09123456789".
                    shahkarServiceResult =
                        await ProxyServices.Services.GsbProxyService.Shahkar_MobileValidationAsync(
                            Convert.ToInt64(userInfo.MobileNumber).ToString("00000000000"),
                            userInfo.NationalCode);
                    if (!shahkarServiceResult.IsSuccessful)
                    {
                        return shahkarServiceResult;
                    }
                }
            } while (false);
            // The manager check has no age condition and runs in addition to the one above. A
            // registration with both national codes therefore makes two Shahkar calls.
            do
            {
                if (!userInfo.IsValidateCellPhoneNeeded || userInfo.ManagerNationalCode.IsNullOrEmptyOrWhiteSpace())
                {
                    break;
                }

                ServiceResult shahkarServiceResult;
                isUserActiveDbContextSettingValue = true;
                shahkarServiceResult =
                    await ProxyServices.Services.GsbProxyService.Shahkar_MobileValidationAsync(
                        Convert.ToInt64(userInfo.MobileNumber).ToString("00000000000"),
                        userInfo.ManagerNationalCode);
                if (!shahkarServiceResult.IsSuccessful)
                {
                    return shahkarServiceResult;
                }
            } while (false);

            userInfo.CreateDate = DateTime.Now;

            // The account name is the trimmed NationalCode for personal users and the trimmed
            // NationalId otherwise. The Fennodex step below may replace it.
            userInfo.UserName = userInfo.IsPersonalUser == true
                ? userInfo.NationalCode.Trim()
                : userInfo.NationalId.Trim();
            // A blank password defaults to the user name, so the stored hash is the SHA-512 of
            // that name. Only the hash of the trimmed text is kept.
            userInfo.Password =
                userInfo.Password.IsNullOrEmptyOrWhiteSpace()
                    ? userInfo.UserName
                    : userInfo.Password.Trim();
            userInfo.Password = HashingTools.HashSHA512(userInfo.Password.Trim());
            userInfo.SecurityGroupId = (int)SecurityGroupEnum.Client;
            userInfo.IsDeleted = false;
            // The stored mobile number always gets one leading zero before its last ten
            // characters, so "9123456789" and "09123456789" both become "09123456789".
            userInfo.MobileNumber = "0" + userInfo.MobileNumber.Right(10);
            userInfo.LocalOwnerNationalCode = userInfo.IsPersonalUser == true
                ? userInfo.NationalCode
                : userInfo.NationalId;

            userInfo.IsOffice = false;
            userInfo.UserGUID = Guid.NewGuid();
            // The account flags follow the request. IsActive copies ActiveUser, the two validated
            // flags copy whether each check was requested, and IsComplatedRegistration follows the
            // national code check alone.
            userInfo.IsActive = userInfo.ActiveUser;
            userInfo.IsMobileNumberValidated = userInfo.IsValidateCellPhoneNeeded;
            userInfo.IsNationalCodeValidated = userInfo.IsValidateNationalCodeNeeded;
            userInfo.IsComplatedRegistration = userInfo.IsValidateNationalCodeNeeded;

            if (!userInfo.NationalId.IsNullOrEmptyOrWhiteSpace())
            {
                // IsNationalCodeValidated was just set from IsValidateNationalCodeNeeded, so the
                // cast repeats that condition. The company lookup runs only when
                // GSB_SabtSherkat_IsActive is on and identity validation was requested; otherwise
                // Name falls back to FullName.
                if (SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive && userInfo.IsValidateNationalCodeNeeded &&
                    (bool)userInfo.IsNationalCodeValidated)
                {
                    var serviceResult =
                        await ProxyServices.Services.GsbProxyService.SabtSherkat_CompanyInfoAsync(
                            userInfo.NationalId);
                    if (!serviceResult.IsSuccessful)
                        return ServiceResult.GetUnSuccessful(serviceResult.Message);
                    // Here ReturnValue is parsed from JSON text, and a result whose successful
                    // flag is not true stops registration.
                    var tempResult = JsonConvert.DeserializeObject<EstelamSabtSherkatModel>(
                        serviceResult.ReturnValue.ToString());
                    if (tempResult.successful != true)
                        return ServiceResult.GetUnSuccessful("خطای دریافت اطلاعات از ثبت اسناد کشور . مجدد اقدام نمایید ");
                    userInfo.Name = tempResult.name;
                    userInfo.RegistrationDate = tempResult.establishmentDate.ToMiladiDateTime();
                    userInfo.RegistrationNumber = tempResult.registerNumber;
                    userInfo.Address = tempResult.address;
                }
                else
                {
                    userInfo.Name = userInfo.FullName;
                }
            }

            try
            {
                ApiPersonViewModel localAPIPersonResult;
                // Only the Fennodex case does any work, because the default case breaks at once.
                // For Fennodex, the external account found by mobile number must have a
                // nationalCode equal to the user's NationalCode, or to the NationalId for
                // organizations. Its username then replaces UserName.
                switch (SystemSettings.Customize)
                {
                    default:
                        break;
                    case Enums.CustomizeEnums.Fennodex:
                        var serviceResult =
                            await FennodexAccountService.UserInfoByMobileNumberAsync(userInfo.MobileNumber);
                        if (!serviceResult.IsSuccessful) return ServiceResult.GetUnSuccessful(serviceResult.Message);

                        localAPIPersonResult = (ApiPersonViewModel)serviceResult.ReturnValue;
                        if (userInfo.NationalId.IsNullOrEmptyOrWhiteSpace())
                        {
                            if (localAPIPersonResult.nationalCode != userInfo.NationalCode)
                                return ServiceResult.GetUnSuccessful("اطلاعات ثبت نامی شما در تهران من با درخواست پروانه مطابقت ندارد - عدم تطابق کد ملی با شماره موبایل در تهران من");
                            userInfo.UserName = localAPIPersonResult.username;
                        }
                        else
                        {
                            if (userInfo.NationalId != localAPIPersonResult.nationalCode)
                                return ServiceResult.GetUnSuccessful("اطلاعات ثبت نامی شما در تهران من با درخواست پروانه مطابقت ندارد - عدم تطابق شناسه ملی با شماره موبایل در تهران من");
                            userInfo.UserName = localAPIPersonResult.username;

                        }
                        break;
                }

                // The DAL.Users entity produced by MapAndClone is added and saved. UserId is read
                // from the added entity after SaveChangesAsync, so a key generated by the database
                // comes back as the result's value.
                var usersEntityMap = userInfo.MapAndClone<DAL.Users>();
                var insertResult = db.Users.Add(usersEntityMap);
                int result = await db.SaveChangesAsync();

                return Convert.ToBoolean(result)
                    ? ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد",
                        insertResult.UserId)
                    : ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد");
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("کاربر گرامی  ثبت نام شما با موفقیت انجام نشد لطفا پس از بررسی صحت اطلاعات ورودی مجددا اقدام کنید");
            }
        }


        /// <summary>
        /// Activates a pending account when the code matches and has not expired. The user must
        /// match both UserName and MobileNumber exactly, and an already active account is refused.
        /// A wrong code and an expired code give the same invalid-code message.
        /// </summary>
        public static ServiceResult ClientConfirmActivationCode(string activationCode, string userName, string mobileNumber)
        {
            try
            {
                var db = DbInstance;
                var user = db.Users.FirstOrDefault(x => x.UserName == userName && x.MobileNumber == mobileNumber);
                if (user == null)
                {
                    return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
                }

                if (user.IsActive == true)
                {
                    return ServiceResult.GetUnSuccessful("کاربر مورد نظر تایید شده است");
                }


                // The code is compared as an integer, and the expiry must be strictly later than
                // now. A code with expiry 10:02 therefore still works at 10:01:59 and fails at
                // 10:02.
                if (user.ActivationCode == activationCode.ToInt32() &&
                    user.ActivationCodeExpireDateTime > DateTime.Now)
                {
                    user.IsActive = true;
                    if (Convert.ToBoolean(db.SaveChanges()))
                    {
                        return ServiceResult.GetSuccessful("حساب کاربری شما با موفقیت فعال شد");
                    }

                    return ServiceResult.GetUnSuccessful("فعال سازی حساب کاربری با مشکل مواجه شد");
                }

                return ServiceResult.GetUnSuccessful("کد فعالسازی نامعتبر می باشد");
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("فعال سازی حساب کاربری با مشکل مواجه شد");
            }
        }


        /// <summary>
        /// Texts a new five-digit activation code to an inactive account matched by UserName and
        /// MobileNumber. A new code is refused while the previous one is still valid, which allows
        /// at most one code per two-minute window.
        /// </summary>
        public static async Task<ServiceResult> ClientRequestActivationCode(string userName, string mobileNumber)
        {
            var db = DbInstance;
            var existUser = db.Users.FirstOrDefault(x => x.UserName == userName && x.MobileNumber == mobileNumber);
            if (existUser == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
            }

            if (existUser.IsActive == true)
            {
                return ServiceResult.GetUnSuccessful("کاربر مورد نظر تایید شده است");
            }


            if (existUser.ActivationCodeExpireDateTime != null && existUser.ActivationCodeExpireDateTime > DateTime.Now)
            {
                return ServiceResult.GetUnSuccessful("جهت ارسال مجدد کد فعال سازی کمی صبر کنید");
            }

            try
            {
                // GenerateSecureNumber gives 11111 to 99998 here. The code and its expiry are
                // saved before the SMS, so if the send fails, the stored code still blocks another
                // request until it expires.
                existUser.ActivationCode = GenerateSecureNumber(11111, 99999);
                existUser.ActivationCodeExpireDateTime = DateTime.Now.AddMinutes(2);
                var result = Convert.ToBoolean(db.SaveChanges());
                if (result)
                {
                    string message =
                        "کد تایید ثبت نام : " + existUser.ActivationCode.ToString();
                    message = message + Environment.NewLine + "اعتبار کد تایید ، فقط 2 دقیقه";

                    //send sms via proxy gateway
                    var smsResult = await ProxyServices.Services.SmsProxyService.SendSaveSmsAsync(
                        new SendSmsModel()
                        {
                            MessageBody = message,
                            MobileNumber = existUser.MobileNumber.ToLong(),
                            SystemMessageId = (int)Enums.SmsEnums.ActiveCode,
                            ToUserName = existUser.UserName,
                            FnKeyId = existUser.UserId,
                            PlateNo = 0,
                            NationalCode = null,
                            ExtraInfo = null,
                            WithHeader = true,
                            WithRef = true,
                            SubSystemId = (int?)Share.Enums.SubSystemEnums.BackOffice
                        });
                    if (smsResult.IsSuccessful)
                    {
                        return ServiceResult.GetSuccessful(
                            "کد فعال سازی با موفقیت ارسال شد - اعتبار کد تا دو دقیقه ");
                    }

                    return ServiceResult.GetUnSuccessful(smsResult.Message);
                }

                return ServiceResult.GetUnSuccessful("خطا در ایجاد کد فعال سازی");
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("کاربر گرامی کد فعال سازی با موفقیت ارسال نشد ، لطفا مجددا اقدام نمایید");
            }
        }


        /// <summary>
        /// Describes the signed-in user. The name "sysadmin" gets a fixed object without any
        /// database read. Other names are looked up in Users, with Credit taken from the user's
        /// wallet balance, or 0 when there is no wallet. An unknown user or any exception gives
        /// null.
        /// </summary>
        public static object ClientGetCurrentUserInfo()
        {
            try
            {
                if (CurrentUser.CurrentUserInfo.UserName == "sysadmin")
                {
                    return new
                    {
                        UserGUID = "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx",
                        Name = "مدیر",
                        Family = "سیستم",
                        FatherName = "",
                        NationalCode = "0",
                        MobileNumber = "09120000000",
                        BirthDate = "",
                        Address = "",
                        CompanyPhoneNumber = "",
                        UserName = "sysadmin",
                        NationalId = "",
                        EconomicCode = "",
                        FullName = "Super User",
                        PersonalityGroupId = CurrentUser.CurrentUserInfo.PersonalityGroupId,
                        PersonalityGroupTitle =
                            CurrentUser.CurrentUserInfo.PersonalityGroupId == 1 ? "حقیقی" : "حقوقی",
                        OfficeUsername = CurrentUser.CurrentUserInfo.OfficeUsername,
                        Credit = 0
                    };
                }

                var db = DbInstance;
                var existUser = db.Users.Where(x => x.UserName == CurrentUser.CurrentUserInfo.UserName).FirstOrDefault();
                if (existUser == null)
                {
                    return null;
                }

                // personBalanceCredit stays 0 when there is no wallet. A wallet whose Balance is
                // null makes .Value throw, and the catch then returns null for the whole call.
                var personBalanceCredit = 0L;
                var walletInfo = db.Wallets.Where(x => x.UserId == existUser.UserId).FirstOrDefault();
                if (walletInfo != null)
                {
                    personBalanceCredit = walletInfo.Balance.Value;
                }
                // PersonalityGroupId and OfficeUsername come from CurrentUser, not from the
                // database row. Group id 1 gets one title, and every other value gets the other.
                return new
                {
                    UserGUID = existUser.UserGUID,
                    Name = existUser.Name,
                    Family = existUser.Family,
                    FatherName = existUser.FatherName,
                    NationalCode = existUser.NationalCode,
                    MobileNumber = existUser.MobileNumber,
                    BirthDate = existUser.BirthDate == null ? "" : existUser.BirthDate.ToShamsiShortDateString(),
                    Address = existUser.Address,
                    CompanyPhoneNumber = existUser.CompanyPhoneNumber,
                    UserName = existUser.UserName,
                    NationalId = existUser.NationalId,
                    EconomicCode = existUser.EconomicCode,
                    FullName = existUser.FullName,
                    PersonalityGroupId = CurrentUser.CurrentUserInfo.PersonalityGroupId,
                    PersonalityGroupTitle =
                        CurrentUser
                            .CurrentUserInfo.PersonalityGroupId == 1
                            ? "حقیقی"
                            : "حقوقی",
                    OfficeUsername = CurrentUser.CurrentUserInfo.OfficeUsername,
                    Credit = personBalanceCredit
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Changes the signed-in user's password after checking the current one. The Fennodex
        /// customization refuses, and the new password needs at least seven characters. The current
        /// password is checked by looking for a row with the user's name and the hash of the given
        /// text, so a wrong password and a missing user both give the wrong-password message.
        /// </summary>
        public static ServiceResult ClientSetCurrentUserPassword(string newPassword, string currentPassword)
        {
            if (Enums.CustomizeEnums.Fennodex == SystemSettings.Customize)
            {
                return ServiceResult.GetUnSuccessful("جهت تغییر کلمه عبور از سامانه تهران من / شهرزاد اقدام نمایید");
            }

            var db = DbInstance;
            if (newPassword.Length < 7)
                return ServiceResult.GetUnSuccessful(" طول کلمه عبور باید حداقل هفت کاراکتر باشد");

            var pass = HashingTools.HashSHA512(currentPassword);
            var newPass = HashingTools.HashSHA512(newPassword);

            var selectedUser = db.Users.FirstOrDefault(x => x.UserName == CurrentUser.CurrentUserInfo.UserName
                                                            && x.Password == pass);
            if (selectedUser == null) return ServiceResult.GetUnSuccessful("کلمه عبور فعلی اشتباه می باشد");
            selectedUser.Password = newPass;

            var result = Convert.ToBoolean(db.SaveChanges());

            return result
                ? ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS)
                : ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }

        /// <summary>
        /// Resets a forgotten password by SMS. Both inputs must be numeric with 10 or 11
        /// characters. The user is found by the mobile number and either national column, an
        /// eight-digit password is texted, and its hash is saved only after the SMS succeeds.
        /// </summary>
        public static async Task<ServiceResult> ClientResetRandomPasswordAsync(string nationalCodeId, string mobileNumber)
        {
            try
            {
                if (Enums.CustomizeEnums.Fennodex == SystemSettings.Customize)
                {
                    return ServiceResult.GetUnSuccessful("جهت تغییر کلمه عبور از سامانه تهران من / شهرزاد اقدام نمایید");
                }

                var db = DbInstance;
                if (mobileNumber.IsNullOrEmptyOrWhiteSpace() || !mobileNumber.IsNumeric() ||
                    (mobileNumber.Length != 10 && mobileNumber.Length != 11))
                {
                    return ServiceResult.GetUnSuccessful(
                        "شماره موبایل را به درستی وارد سازید");
                }

                // "0" plus the last ten characters turns both "9123456789" and "09123456789" into
                // "09123456789", and the Contains below matches that against the stored value.
                var nonZeroMobile = "0" + mobileNumber.Right(10);
                var ZeroMobile = mobileNumber.Right(10);

                if (nationalCodeId.IsNullOrEmptyOrWhiteSpace() || !nationalCodeId.IsNumeric() ||
                    (nationalCodeId.Length != 10 && nationalCodeId.Length != 11))
                {
                    return ServiceResult.GetUnSuccessful(
                        "کد ملی یا شناسه ملی را به درستی وارد سازید");
                }

                // The id is compared with both NationalCode and NationalId, so one input field
                // serves personal and organization accounts alike.
                var existUser = db.Users.FirstOrDefault(p => p.MobileNumber.Contains(nonZeroMobile)
                && (p.NationalCode == nationalCodeId || p.NationalId == nationalCodeId));

                if (existUser == null)
                    return ServiceResult.GetUnSuccessful("کاربری با اطلاعات درج شده یافت نشد");

                string newPass = GeneratePassword(8);
                //send sms via proxy gateway
                var smsResult = await ProxyServices.Services.SmsProxyService.SendSaveSmsAsync(
                    new SendSmsModel()
                    {
                        MessageBody = "نام کاربری : " + existUser.UserName + "\n رمز عبور جدید :  " + newPass,
                        MobileNumber = existUser.MobileNumber.ToLong(),
                        SystemMessageId = (int)Enums.SmsEnums.NewPassSent,
                        ToUserName = existUser.UserName,
                        FnKeyId = existUser.UserId,
                        PlateNo = 0,
                        NationalCode = null,
                        ExtraInfo = "رمز جدید",
                        WithHeader = true,
                        WithRef = true,
                        SubSystemId = (int?)Share.Enums.SubSystemEnums.BackOffice
                    });
                // Because the SMS goes first, a failed send leaves the old password in place. If
                // the save fails afterwards, the texted password was never stored, and the method
                // returns an unsuccessful result.
                if (!smsResult.IsSuccessful)
                {
                    return ServiceResult.GetUnSuccessful("خطا در ارسال پیام کوتاه");
                }

                existUser.Password = HashingTools.HashSHA512(newPass);
                var result = Convert.ToBoolean(db.SaveChanges());

                return result
                    ? ServiceResult.GetSuccessful("مشخصات کاربری شما به شماره موبایل اعلام شده ارسال شد")
                    : ServiceResult.GetUnSuccessful("خطای ثبت اطلاعات . مجدد اقدام نمایید");
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در زمان تولید و ارسال کلمه عبور");
            }
        }

        /// <summary>
        /// Returns one UserPermissionModel for each ApplicationPages row, carrying the user's show
        /// and edit flags where a permission row exists. The user's permission rows are loaded into
        /// memory once, so pages are matched without further queries. Pages without a row keep the
        /// model's default flags, and a row with a null flag makes .Value throw.
        /// </summary>
        public static IList GetAllApplicationPages(int userId)
        {
            var db = DbInstance;
            var applications = db.ApplicationPages.AsNoTracking().ToList();
            var userPermission = db.UserPermissionPages.Where(c => c.UserId == userId).ToList().AsQueryable();

            var resultApplications = new List<UserPermissionModel>();
            foreach (var ap in applications)
            {
                var app = new UserPermissionModel()
                {
                    ApplicationPageId = ap.ApplicationPageId,
                    Description = ap.Name
                };

                var up = userPermission.FirstOrDefault(c => c.ApplicationPageId == ap.ApplicationPageId);
                if (up != null)
                {
                    app.IsShow = up.IsShow.Value;
                    app.IsEdit = up.IsEdit.Value;
                }

                resultApplications.Add(app);
            }

            return resultApplications;

        }

        /// <summary>
        /// Ids below 1 return null instead of a query. Otherwise the deferred query over
        /// vwUserPermissionsPages is filtered to the user.
        /// </summary>
        public static IQueryable GetUserPermission(int userId)
        {
            if (userId < 1) return null;
            var db = DbInstance;
            var permissionView = db.vwUserPermissionsPages.Where(p => p.UserId == userId).AsQueryable();
            return permissionView;

        }


        /// <summary>
        /// سازنده رمز عبور
        /// </summary>
        private static string GeneratePassword(int characterCount)
        {
            // Builds a digits-only password. Each pass asks Membership.GeneratePassword for 128
            // characters with at least zero non-alphanumeric ones, removes everything outside 0-9
            // and appends the rest, until there are enough digits. With characterCount 8, a first
            // pass yielding 5 digits triggers another pass, and the first 8 collected digits are
            // returned. A count of 0 returns an empty string.
            string password = string.Empty;
            while (password.Length < characterCount)
                password += Regex.Replace(
                    Membership.GeneratePassword(128, 0), "[^0-9]", string.Empty
                );
            return password.Substring(0, characterCount);
        }

        /// <summary>
        /// Returns minValue plus a random 32-bit unsigned value modulo (maxValue - minValue), so
        /// the result lies between minValue and maxValue - 1. With bounds 11111 and 99999 the range
        /// is 88888, so results run from 11111 to 99998. Equal bounds make the range 0, and the
        /// modulo throws DivideByZeroException.
        /// </summary>
        private static int GenerateSecureNumber(int minValue, int maxValue)
        {
            using (var rng = new RNGCryptoServiceProvider())
            {
                var bytes = new byte[4];
                rng.GetBytes(bytes);
                var range = (uint)(maxValue - minValue);
                return minValue + (int)(BitConverter.ToUInt32(bytes, 0) % range);
            }
        }
    }
}
