/*
 * Logs a user in either with a username and the SHA-512 hash of the password matched against the
 * Users table, or, for office users, with an LDAP check followed by a Users lookup; the captcha
 * variants first check the session captcha and then delegate. Every path asks AttemptManager
 * whether the "Login" action is still allowed, counts refusals through Refuse, and clears the
 * count after a successful sign-in. A found user must pass CheckUserStateAsync, then SignInAsync
 * either signs in an OWIN cookie or issues a JWT and replaces the user's Tokens row.
 * CreateIdentity builds the same claim set for both cookie and JWT, and createTicket reissues both
 * from an existing UserInfo. Each read of DbInstance creates a new context, so each login reads it
 * once and passes that context along so that all its changes are saved by one SaveChangesAsync.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Elrarel.CaptchaGenerators;
using Elrarel.Models.Security;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utility;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Share.Security;
using Elrarel.Web.Share.Security.Util;
using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin.Security;

namespace Elrarel.Web.Controllers.CControllers
{
    /// <summary>
    /// ورود کاربران: با نام کاربری و کلمه عبور جدول Users (درهم سازی SHA512) یا برای کاربران اداری با LDAP،
    /// و صدور توکن JWT (که Startup و ElrarelJwtCustomJwtSecurityTokenHandler می پذیرند) یا کوکی ApplicationCookie.
    /// </summary>
    public class CLogin
    {
        public const string JwtAuthenticationType = "JWT";
        /// <summary>
        /// SignInAsync compares the caller's authenticationType only with CookieAuthenticationType,
        /// so any other value, including null or "JWT", takes the JWT branch. JwtAuthenticationType
        /// is used only as the authentication type of the identity placed inside the token.
        /// </summary>
        public const string CookieAuthenticationType = "ApplicationCookie";

        /// <summary>عمر توکن JWT، برابر عمر کوکی در Startup.</summary>
        public const int TokenLifetimeMinutes = 60;

        /// <summary>کلید شمارش تلاش های ناموفق ورود در AttemptManager.</summary>
        private const string LoginAttemptAction = "Login";

        /// <summary>
        /// Blank input, an unknown user name and a wrong password all return this one text, so the
        /// response does not say which of them failed.
        /// </summary>
        private const string WrongUserPassMessage = "نام کاربری یا کلمه عبور اشتباه است";

        /// <summary>
        /// Builds a new ElrarelEntities on every read. An entity loaded through one instance is
        /// only saved by that same instance, which is why each login method reads this once into a
        /// local variable.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task<ServiceResult> Login(string userName, string password, HttpRequestMessage request, string authenticationType)
        {
            // The throttle is checked before the input is even looked at. A refusal here returns
            // AttemptManager's own result and adds no further attempt.
            var allowed = AttemptManager.IsAllow(LoginAttemptAction);
            if (!allowed.IsSuccessful)
                return allowed;

            // Blank input goes through Refuse, so it counts as a failed attempt just like a wrong
            // password.
            if (userName.IsNullOrEmptyOrWhiteSpace() || password.IsNullOrEmptyOrWhiteSpace())
                return Refuse(WrongUserPassMessage);

            try
            {
                var db = DbInstance;
                // Only the user name is trimmed. The password is hashed exactly as given, so
                // leading or trailing spaces change the hash.
                userName = userName.Trim();
                var passwordHash = HashingTools.HashSHA512(password);
                // The hash comparison runs in the database query. IsDeleted != true matches both
                // false and null, so only rows explicitly marked deleted are excluded.
                var user = await db.Users.FirstOrDefaultAsync(p => p.UserName == userName && p.Password == passwordHash && p.IsDeleted != true);
                if (user == null)
                    return Refuse(WrongUserPassMessage);

                // An inactive or blocked user is refused without adding an attempt, because
                // CheckUserStateAsync does not call Refuse.
                var userState = await CheckUserStateAsync(db, user);
                if (!userState.IsSuccessful)
                    return userState;

                // A null officeUsername means the user signs in as themselves, so SignInAsync
                // records LastLoginDate and LastIpLogin for this user.
                return await SignInAsync(db, user, null, request, authenticationType);
            }
            catch (Exception ex)
            {
                // An exception is logged, its message is returned as a system-message result, and
                // no attempt is counted.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessfulSystemMessage(ex.Message);
            }
        }

        public static async Task<ServiceResult> LoginC(string captcha, string userName, string password, HttpRequestMessage request, string authenticationType)
        {
            // The captcha is checked before Login's own throttle check. A wrong captcha counts as
            // an attempt through Refuse, and CheckCaptcha clears the session value either way, so
            // each captcha allows a single try.
            var captchaResult = CheckCaptcha(captcha);
            if (!captchaResult.IsSuccessful)
                return captchaResult;

            return await Login(userName, password, request, authenticationType);
        }

        /// <summary>
        /// ورود کاربر اداری با نام کاربری و کلمه عبور دامنه (LDAP). اگر referredUsername داده شود، کاربر اداری به جای آن کاربر
        /// وارد می شود (UserName کاربر معرفی شده و OfficeUsername کاربر اداری)؛ کاربر معرفی شده کاربر اداری یا مدیر نیست.
        /// </summary>
        public static async Task<ServiceResult> LoginOffice(string userName, string password, HttpRequestMessage request, string authenticationType, string referredUsername)
        {
            var allowed = AttemptManager.IsAllow(LoginAttemptAction);
            if (!allowed.IsSuccessful)
                return allowed;

            if (userName.IsNullOrEmptyOrWhiteSpace() || password.IsNullOrEmptyOrWhiteSpace())
                return Refuse(WrongUserPassMessage);

            try
            {
                userName = userName.Trim();
                // On a directory failure the attempt is counted directly, not through Refuse, and
                // the LDAP result is returned as it is rather than the shared wrong-credentials
                // text.
                var ldapResult = await LDAPProviders.ValidateUserPassAsync(userName, password, false);
                if (!ldapResult.IsSuccessful)
                {
                    AttemptManager.AddActionAttempt(LoginAttemptAction);
                    return ldapResult;
                }

                var db = DbInstance;
                // Passing LDAP is not enough on its own: a non-deleted Users row with the same
                // name and IsOffice == true must also exist. A null IsOffice does not match.
                var officeUser = await db.Users.FirstOrDefaultAsync(p => p.UserName == userName && p.IsOffice == true && p.IsDeleted != true);
                if (officeUser == null)
                    return Refuse("کاربر اداری در سامانه تعریف نشده است");

                var userState = await CheckUserStateAsync(db, officeUser);
                if (!userState.IsSuccessful)
                    return userState;

                // The office user signs in as itself unless a referred user name is given, in
                // which case the session belongs to the referred user.
                var user = officeUser;
                if (!referredUsername.IsNullOrEmptyOrWhiteSpace())
                {
                    referredUsername = referredUsername.Trim();
                    // The referred user must not be an office user (null IsOffice passes) and must
                    // not belong to the Administrator or AdministratorUnit groups. If no such row
                    // exists, the result is unsuccessful without counting an attempt.
                    user = await db.Users.FirstOrDefaultAsync(p => p.UserName == referredUsername && p.IsDeleted != true && p.IsOffice != true &&
                        p.SecurityGroupId != (int)SecurityGroupTypes.Administrator && p.SecurityGroupId != (int)SecurityGroupTypes.AdministratorUnit);
                    if (user == null)
                        return ServiceResult.GetUnSuccessful("کاربر معرفی شده یافت نشد");

                    // The office user has already passed its own state check above. The referred
                    // user must pass the same check.
                    userState = await CheckUserStateAsync(db, user);
                    if (!userState.IsSuccessful)
                        return userState;
                }

                // officeUser.UserName always travels as officeUsername. Example: office user "a"
                // referring "b" gives a session for "b" carrying an OfficeUsername claim of "a",
                // and b's LastLoginDate is left unchanged; with no referral both names are "a", so
                // the date is recorded.
                return await SignInAsync(db, user, officeUser.UserName, request, authenticationType);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessfulSystemMessage(ex.Message);
            }
        }

        public static async Task<ServiceResult> LoginOfficeC(string captcha, string userName, string password, HttpRequestMessage request, string authenticationType, string referredUsername)
        {
            // Same order as LoginC: the captcha is checked and consumed first, then LoginOffice
            // applies the throttle.
            var captchaResult = CheckCaptcha(captcha);
            if (!captchaResult.IsSuccessful)
                return captchaResult;

            return await LoginOffice(userName, password, request, authenticationType, referredUsername);
        }

        /// <summary>کد امنیتی تازه ای در نشست می گذارد تا کد پیشین دوباره به کار نرود؛ تصویر آن (PNG) را برمی گرداند.</summary>
        public static async Task<byte[]> ResetCaptcha()
        {
            try
            {
                // The generated number is kept only in the session, and CheckCaptcha later
                // compares the user's answer against it.
                var image = PersianNumbersCaptcha.PersianNumberStringCaptchaImage(out var captchaNumber);
                SessionManager.Captcha = captchaNumber;
                return image;
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                // Clearing the session value on failure makes CheckCaptcha refuse every answer
                // until a later reset succeeds. The caller gets null instead of an image.
                SessionManager.Captcha = "";
                return null;
            }
        }

        /// <summary>پایان توکن های JWT کاربر: ردیف های Tokens او حذف می شوند و ElrarelJwtCustomJwtSecurityTokenHandler دیگر توکنی از او نمی پذیرد.</summary>
        public static void JwtLogout(int userId)
        {
            try
            {
                // Rows are removed by UserId here, while SignInAsync removes them by UserName.
                // Failures are only logged, so the caller gets no sign that the logout did not
                // happen.
                var db = DbInstance;
                db.Tokens.RemoveRange(db.Tokens.Where(p => p.UserId == userId));
                db.SaveChanges();
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
            }
        }

        /// <summary>
        /// بلیت ورود کاربر: توکن JWT با ادعاهای او. اگر درخواست جاری با کوکی وارد شده باشد، کوکی با همین ادعاها دوباره صادر می شود
        /// (UsersAccessController.SetRole نقش کاربر را این گونه تغییر می دهد).
        /// </summary>
        public static TokenModel createTicket(UserInfo userInfo)
        {
            var context = HttpContext.Current;
            // The cookie is reissued only when the current request was authenticated by the
            // application cookie. A JWT-authenticated request gets only the returned token.
            if (context?.User?.Identity is ClaimsIdentity current && current.IsAuthenticated && current.AuthenticationType == CookieAuthenticationType)
                context.GetOwinContext().Authentication.SignIn(new AuthenticationProperties(), CreateIdentity(userInfo, CookieAuthenticationType));

            // Unlike SignInAsync, this path writes no Tokens row for the token it returns.
            var handler = new JwtSecurityTokenHandler();
            var token = CreateJwt(userInfo);
            // ValidTo is in UTC. It is converted to local time here, matching the expires value
            // that SignInAsync returns and stores.
            return new TokenModel { Token = handler.WriteToken(token), expires = token.ValidTo.ToLocalTime(), AuthType = "Bearer" };
        }

        /// <summary>توکن JWT امضا شده با HMAC-SHA256 و کلید AudienceSecret، برای ValidIssuer و ValidAudience، با عمر TokenLifetimeMinutes (ثانیه کامل).</summary>
        private static JwtSecurityToken CreateJwt(UserInfo userInfo)
        {
            // The signing key is the UTF-8 bytes of the AudienceSecret setting. The same setting,
            // issuer and audience have to be used wherever these tokens are validated.
            var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["AudienceSecret"]));
            var now = DateTime.UtcNow;
            // JWT times are whole seconds, so the sub-second ticks are dropped to keep iat, nbf
            // and exp equal to these values. Example: 10:00:00.750 UTC becomes 10:00:00, and the
            // token expires at 11:00:00.
            now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));

            return new JwtSecurityTokenHandler().CreateJwtSecurityToken(new SecurityTokenDescriptor
            {
                Subject = CreateIdentity(userInfo, JwtAuthenticationType),
                Issuer = ConfigurationManager.AppSettings["ValidIssuer"],
                Audience = ConfigurationManager.AppSettings["ValidAudience"],
                IssuedAt = now,
                NotBefore = now,
                Expires = now.AddMinutes(TokenLifetimeMinutes),
                SigningCredentials = new SigningCredentials(key, SecurityAlgorithms.HmacSha256)
            });
        }

        /// <summary>ادعاهایی که CurrentUser می خواند؛ نقش (ClaimTypes.Role) همان SecurityGroupId است که [Authorize(Roles = ...)] می سنجد.</summary>
        private static ClaimsIdentity CreateIdentity(UserInfo userInfo, string authenticationType)
        {
            // SecurityGroupId is written twice, once as the standard role claim for role checks
            // and once under UserInfo.SecurityGroupIdClaim. The numbers are written with ToString.
            var claims = new List<Claim>
            {
                new Claim(ClaimTypes.Name, userInfo.UserName),
                new Claim(ClaimTypes.Role, userInfo.SecurityGroupId.ToString()),
                new Claim(UserInfo.UserIdClaim, userInfo.UserId.ToString()),
                new Claim(UserInfo.SecurityGroupIdClaim, userInfo.SecurityGroupId.ToString()),
                new Claim(UserInfo.PersonalityGroupIdClaim, userInfo.PersonalityGroupId.ToString())
            };
            // Optional values are added only when they are not blank, so a reader finds no claim
            // at all rather than an empty one.
            AddClaim(claims, UserInfo.OfficeUsernameClaim, userInfo.OfficeUsername);
            AddClaim(claims, UserInfo.NationalIdClaim, userInfo.NationalId);
            AddClaim(claims, UserInfo.NationalCodeClaim, userInfo.NationalCode);
            AddClaim(claims, UserInfo.BirthDateClaim, userInfo.BirthDate);
            AddClaim(claims, UserInfo.CellPhoneClaim, userInfo.CellPhone);
            return new ClaimsIdentity(claims, authenticationType);
        }

        private static void AddClaim(List<Claim> claims, string type, string value)
        {
            if (!value.IsNullOrEmptyOrWhiteSpace())
                claims.Add(new Claim(type, value));
        }

        private static UserInfo ToUserInfo(DAL.Users user, string officeUsername)
        {
            return new UserInfo
            {
                UserId = user.UserId,
                UserName = user.UserName,
                SecurityGroupId = user.SecurityGroupId ?? 0,
                PersonalityGroupId = user.NationalId.IsNullOrEmptyOrWhiteSpace()
                    ? (int)CustomSecuritySection.PersonalityGroup.Citizen
                    : (int)CustomSecuritySection.PersonalityGroup.Company,
                OfficeUsername = officeUsername,
                NationalId = user.NationalId,
                NationalCode = user.NationalCode,
                BirthDate = user.BirthDate == null ? null : user.BirthDate.Value.ToShamsiShortDateString(),
                CellPhone = user.MobileNumber
            };
        }

        private static async Task<ServiceResult> SignInAsync(ElrarelEntities db, DAL.Users user, string officeUsername, HttpRequestMessage request, string authenticationType)
        {
            // The cookie branch returns the UserInfo itself as the result value. The JWT branch
            // returns a TokenModel instead.
            var userInfo = ToUserInfo(user, officeUsername);
            object returnValue;
            if (authenticationType == CookieAuthenticationType)
            {
                // IsPersistent = false issues a session cookie that is not kept once the browser
                // session ends.
                request.GetOwinContext().Authentication.SignIn(new AuthenticationProperties { IsPersistent = false }, CreateIdentity(userInfo, CookieAuthenticationType));
                returnValue = userInfo;
            }
            else
            {
                var token = CreateJwt(userInfo);
                var tokenText = new JwtSecurityTokenHandler().WriteToken(token);
                var expires = token.ValidTo.ToLocalTime();

                // ElrarelJwtCustomJwtSecurityTokenHandler accepts a token while a row of its user expires no later than it:
                // one row per user, holding the newest token's expiry.
                db.Tokens.RemoveRange(db.Tokens.Where(p => p.UserName == userInfo.UserName));
                // CreateDate is local time, and TokenExpireDateTime is the token's ValidTo
                // converted to local time.
                db.Tokens.Add(new Tokens
                {
                    Token = tokenText,
                    TokenExpireDateTime = expires,
                    UserName = userInfo.UserName,
                    UserId = userInfo.UserId,
                    CreateDate = DateTime.Now,
                    IsDeleted = false
                });
                returnValue = new TokenModel { Token = tokenText, expires = expires, AuthType = "Bearer" };
            }

            // The login is recorded on the user being signed in only when it is not a referred
            // login, that is when no office name is given or the office name is this user's own.
            if (officeUsername == null || officeUsername == user.UserName)
            {
                user.LastLoginDate = DateTime.Now;
                // With no current HttpContext, the stored IP becomes null.
                user.LastIpLogin = HttpContext.Current?.Request.UserHostAddress;
            }
            // One save persists the token replacement and the login record together. In a cookie
            // sign-in with a referral, nothing has changed and nothing is written.
            await db.SaveChangesAsync();

            // Attempts are cleared only after the save succeeds. If the save throws, the caller's
            // catch returns the error and the count stays as it is.
            AttemptManager.ClearActionAttempts(LoginAttemptAction);
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, returnValue);
        }

        private static async Task<ServiceResult> CheckUserStateAsync(ElrarelEntities db, DAL.Users user)
        {
            // Only an explicit false refuses the user; a null IsActive passes.
            if (user.IsActive == false)
                return ServiceResult.GetUnSuccessful("حساب کاربری شما فعال نشده است");

            // A DeActiveUsers row blocks the user while its ActiveDate is null. Once ActiveDate is
            // set, that row no longer blocks.
            if (await db.DeActiveUsers.AnyAsync(p => p.UserName == user.UserName && p.ActiveDate == null))
                return ServiceResult.GetUnSuccessful("کاربر مسدود شده است");

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
        }

        private static ServiceResult CheckCaptcha(string captcha)
        {
            var expected = SessionManager.Captcha;
            // The expected value is cleared before the comparison, so it cannot be reused, whether
            // this answer is right or wrong.
            SessionManager.Captcha = "";
            // Only the submitted answer is trimmed, and the comparison ignores case. An empty
            // session value, left when no captcha was issued or a reset failed, refuses every
            // answer.
            if (captcha.IsNullOrEmptyOrWhiteSpace() || expected.IsNullOrEmptyOrWhiteSpace() ||
                !string.Equals(captcha.Trim(), expected, StringComparison.OrdinalIgnoreCase))
                return Refuse(CaptchaNeededAttribute.WrongCaptchaMessage);

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
        }

        /// <summary>A refused login counts as an attempt.</summary>
        private static ServiceResult Refuse(string message)
        {
            AttemptManager.AddActionAttempt(LoginAttemptAction);
            return ServiceResult.GetUnSuccessful(message, null, Const.MESSAGE_SYSTEM);
        }
    }
}
