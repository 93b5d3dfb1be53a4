/*
 * Wraps a remote account API for registration, SMS confirmation and user lookup, and mirrors
 * remote users into the local Users table. Each API method takes a shared client and base URL from
 * FennodexApiClientManager, posts JSON or sends a GET, and turns the HTTP status into a
 * ServiceResult, with "code : message" text on failure. Both registration methods first run the
 * Shahkar national-code/mobile match and stop there if it fails. The two RegisterLocalUser methods
 * fetch the remote profile, look for a matching local row, then hand off to
 * registerUpdateElrarelUsers, which inserts or overwrites it. The credential and display-name
 * methods either call LDAPProviders directly or forward to a proxy, depending on a system setting.
 */
using Elrarel.Customize.Fennodex.Enums;
using Elrarel.Customize.Fennodex.HttpClientManagers;
using Elrarel.ValsaVanAPIProxy;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.ValsaVanAPIProxy.Services;
using Elrarel.Monitoring;
using Elrarel.Security.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Core.HttpClientFactory;
using Elrarel.Web.Share.ExtensionMethods;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace Elrarel.Customize.Fennodex.Services
{
    public static class FennodexAccountService
    {
        #region *** Variables ***
        /// <summary>
        /// Each read builds a new context, so every method that reads this works on its own
        /// context, separate from any other call.
        /// </summary>
        private static Elrarel.Web.DAL.ElrarelEntities DbInstance
        {
            get
            {
                return new Elrarel.Web.DAL.ElrarelEntities();
            }
        }
        #endregion

        #region *** Register and Confirm ***
        public static async Task<ServiceResult> IndividualRegisterAsync(PersonIndividualPostModel item)
        {
            HttpClient client = FennodexApiClientManager.RetClient();
            string baseUrl = FennodexApiClientManager.RetBaseUrl();

            // No request is sent unless the national code and mobile number pass this check; its
            // failed result goes back to the caller unchanged.
            var mobileNationalCodeValidation = await ShahkarService.MatchingNationalCodeAndMobileAsync(item.NationalCode, item.MobileNumber);
            if (!mobileNationalCodeValidation.IsSuccessful)
            {
                return mobileNationalCodeValidation;
            }

            string apiURL = baseUrl + "/api/v1/Account/individual-register";
            string msg = "";

            string content = Newtonsoft.Json.JsonConvert.SerializeObject(item);
            var requestContent = new StringContent(content, Encoding.UTF8, "application/json");

            var result = await client.PostAsync(apiURL, requestContent);

            // Custom status codes get fixed messages; a 200 deserializes the body into a
            // RegisterResultModel and returns it as the result value.
            switch ((int)result.StatusCode)
            {
                case 200:
                    string authResult = await result.Content.ReadAsStringAsync();
                    var jsonObject = Newtonsoft.Json.JsonConvert.DeserializeObject<RegisterResultModel>(authResult);
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, jsonObject);
                case 639: msg = "کاربری با این مشخصات از قبل ثبت نام کرده است"; break;
                case 642: msg = "شناسه ملی معتبر نیست"; break;
                case 644: msg = "نام‌کاربری از قبل استفاده شده است"; break;
                case 645: msg = "شماره تلفن همراه تکراری است"; break;
                case 646: msg = "درخواست شما بیشتر از حد مجاز است"; break;
                case 647: msg = "عدم موفقیت در ایجاد حساب‌کاربری"; break;
                default:
                    string authResult2 = await result.Content.ReadAsStringAsync();
                    // FirstErrorValue picks a message out of the error body; if it yields null,
                    // msg stays the empty string.
                    msg = FennodexApiClientManager.FirstErrorValue(authResult2) ?? msg;
                    break;
            }
            // Gives text like "639 : message", with the numeric status also passed as the result
            // code.
            return ServiceResult.GetUnSuccessful(Convert.ToString((int)result.StatusCode) + " : " + msg, (int)result.StatusCode);
        }

        public static async Task<ServiceResult> ConfirmSMSCodeAsync(ConfirmRegistrationSMSModel item)
        {
            HttpClient client = FennodexApiClientManager.RetClient();
            string baseUrl = FennodexApiClientManager.RetBaseUrl();

            string apiURL = baseUrl + "/api/v1/Account/confirm-sms-code";
            string msg = "";

            string content = Newtonsoft.Json.JsonConvert.SerializeObject(item);
            var requestContent = new StringContent(content, Encoding.UTF8, "application/json");

            var result = await client.PostAsync(apiURL, requestContent);

            // This switch has no default, so any other status gives a failure whose text is just
            // the code followed by " : " and nothing more.
            switch ((int)result.StatusCode)
            {
                case 200:
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null);
                case 627: msg = "کاربر یافت نشد"; break;
                case 651: msg = "کد تایید معتبر نیست"; break;
            }
            return ServiceResult.GetUnSuccessful(Convert.ToString((int)result.StatusCode) + " : " + msg, (int)result.StatusCode);
        }

        public static async Task<ServiceResult> ResendSMSCodeAsync(ResendRegistrationSMSModel item)
        {
            HttpClient client = FennodexApiClientManager.RetClient();
            string baseUrl = FennodexApiClientManager.RetBaseUrl();

            string apiURL = baseUrl + "/api/v1/Account/resend-sms-code";
            string msg = "";

            string content = Newtonsoft.Json.JsonConvert.SerializeObject(item);
            var requestContent = new StringContent(content, Encoding.UTF8, "application/json");

            var result = await client.PostAsync(apiURL, requestContent);

            switch ((int)result.StatusCode)
            {
                case 200:
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null);
                case 648: msg = "شناسه کاربری معتبر نیست"; break;
                case 649: msg = "بازه ارسال پیامک منقضی نشده است"; break;
                case 650: msg = "تاریخ ایجاد applicant تنظیم نشده است"; break;
                case 652: msg = "کاربر از قبل تایید شده است"; break;
                // 651 has its own case but sets no text, so it fails the same way as an unlisted
                // code.
                case 651: break;
            }
            return ServiceResult.GetUnSuccessful(Convert.ToString((int)result.StatusCode) + " : " + msg, (int)result.StatusCode);
        }

        public static async Task<ServiceResult> EnterpriseRegisterAsync(PersonEnterpriseModel item)
        {
            HttpClient client = FennodexApiClientManager.RetClient();
            string baseUrl = FennodexApiClientManager.RetBaseUrl();

            #region *** Business Rules ***
            // The company flow checks the manager's national code against the cell phone, not a
            // company identifier.
            var mobileNationalCodeValidation = await ShahkarService.MatchingNationalCodeAndMobileAsync(item.ManagerNCode, item.CellPhone);
            if (!mobileNationalCodeValidation.IsSuccessful)
            {
                return mobileNationalCodeValidation;
            }
            #endregion

            string apiURL = baseUrl + "/api/v1/Account/enterprise-register";
            string msg = "";
            // These two fields are always overwritten on the caller's model before it is
            // serialized, whatever the caller set.
            item.HasNotNationalID = true;
            item.ActivityTypeId = 0;

            string content = Newtonsoft.Json.JsonConvert.SerializeObject(item);
            var requestContent = new StringContent(content, Encoding.UTF8, "application/json");

            var result = await client.PostAsync(apiURL, requestContent);

            switch ((int)result.StatusCode)
            {
                case 200:
                    string authResult = await result.Content.ReadAsStringAsync();
                    var jsonObject = Newtonsoft.Json.JsonConvert.DeserializeObject<RegisterResultModel>(authResult);
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, jsonObject);
                case 639: msg = "کاربری با این مشخصات از قبل ثبت نام کرده است"; break;
                case 642: msg = "شناسه ملی معتبر نیست"; break;
                case 644: msg = "نام‌کاربری از قبل استفاده شده است"; break;
                case 645: msg = "شماره تلفن همراه تکراری است"; break;
                case 646: msg = "درخواست شما بیشتر از حد مجاز است"; break;
                case 647:
                    // For 647 the message comes from the server body's message field, not from a
                    // fixed string.
                    string authResult1 = await result.Content.ReadAsStringAsync();
                    RegisterErrorMessageModel rrr = Newtonsoft.Json.JsonConvert.DeserializeObject<RegisterErrorMessageModel>(authResult1);
                    msg = rrr.message;
                    break;
                default:
                    string authResult2 = await result.Content.ReadAsStringAsync();
                    msg = FennodexApiClientManager.FirstErrorValue(authResult2) ?? msg;
                    break;
            }
            return ServiceResult.GetUnSuccessful(Convert.ToString((int)result.StatusCode) + " : " + msg, (int)result.StatusCode);
        }
        #endregion

        #region *** Inquiry ***
        public static async Task<ServiceResult> UserInfoByMobileNumberAsync(string mobileNumber)
        {
            try
            {
                // The digits are turned into a number and back, so leading zeros are dropped and
                // exactly one zero is added; if ToLong yields 9121234567, the query sends
                // "09121234567". The change stays inside this method, so callers keep their own
                // string.
                mobileNumber = "0" + mobileNumber.ToLong().ToString();
                HttpClient client = FennodexApiClientManager.RetClient();
                string baseUrl = FennodexApiClientManager.RetBaseUrl();

                string apiURL = baseUrl + "/api/v1/User/MobileNumber";
                string msg = "";

                // This adds the Accept header to the client's default headers, not to this request
                // alone, so it stays on the client's later requests too.
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                Uri uri = new Uri(apiURL + string.Format("?MobileNumber={0}", mobileNumber));
                var response = await client.GetAsync(uri);

                switch ((int)response.StatusCode)
                {
                    case 200:
                        string data = await response.Content.ReadAsStringAsync();
                        ApiPersonViewModel result = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiPersonViewModel>(data);
                        return ServiceResult.GetSuccessful(Elrarel.Web.Share.Const.MESSAGE_SUCCESS, result);
                    // Statuses 681 and 682 map to fixed enum messages instead of reading the body.
                    case 681: return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.ValsaVanAlertMultiUserByMobile);
                    case 682: return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.ValsaVanAlertNoUserByMobile);
                    default:
                        string authResult = await response.Content.ReadAsStringAsync();
                        // JObject.Parse throws if the body is not a JSON object; the catch below
                        // then returns the generic inquiry error.
                        JObject r = JObject.Parse(authResult);

                        if (r.HasValues)
                        {
                            // Takes the value of the first property in the body, so
                            // {"title":"x","status":400} gives "x"; an empty object leaves msg
                            // empty.
                            msg = r.First.First.ToString();
                        }
                        response.InsertLog("Service Error");
                        return ServiceResult.GetUnSuccessfulSystemMessage(Convert.ToString((int)response.StatusCode) + " : " + msg, (int)response.StatusCode, DisplayMessagesUnSuccess: true);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a parse failure or a bad mobile string, ends up here
                // and is logged under this numeric code.
                ex.ElmahLog(1000001301);
                return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.ValsaVanErrorInquiryUserByMobile, DisplayMessagesUnSuccess: true);
            }
        }
        public static async Task<ServiceResult> UserInfoAsync(string username)
        {
            try
            {
                HttpClient client = FennodexApiClientManager.RetClient();
                string baseUrl = FennodexApiClientManager.RetBaseUrl();

                // The username goes into the query string as given, with no encoding.
                string apiURL = baseUrl + "/api/v1/User?username=" + username;
                string msg = "";

                var response = await client.GetAsync(apiURL);

                switch ((int)response.StatusCode)
                {
                    case 200:
                        string data = await response.Content.ReadAsStringAsync();
                        UserInfoModel result = Newtonsoft.Json.JsonConvert.DeserializeObject<UserInfoModel>(data);
                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);
                    // Both 400 and 404 count as "no such user" and return the same enum message.
                    case 400:
                    case 404: return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.ValsaVanAlertNoUserByUserName);
                    default:
                        string authResult = await response.Content.ReadAsStringAsync();
                        JObject r = JObject.Parse(authResult);
                        if (r.HasValues)
                        {
                            msg = r.First.First.ToString();
                        }
                        response.InsertLog("Service Error");
                        return ServiceResult.GetUnSuccessfulSystemMessage(Convert.ToString((int)response.StatusCode) + " : " + msg, (int)response.StatusCode, DisplayMessagesUnSuccess: true);
                }
            }
            catch (Exception ex)
            {
                ex.ElmahLog(1000001305);
                return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.ValsaVanErrorInquiryUserByUserName, DisplayMessagesUnSuccess: true);
            }
        }
        public static async Task<ServiceResult> ValidateUserPassAsync(string userName, string userPassword, bool isAdmin)
        {
            // When the proxy is off, credentials are URL-decoded and checked directly; when it is
            // on, the raw values go in a JSON body to the proxy endpoint, with isAdmin in the
            // query string.
            if (!SystemSettings.ValsaVanInternalMethodsEnableProxy)
            {
                return await LDAPProviders.ValidateUserPassAsync(HttpUtility.UrlDecode(userName), HttpUtility.UrlDecode(userPassword), isAdmin);
            }

            string apiUrl = $"/FennodexCustomize/API/FennodexUser/ValidateUserPass?isAdmin={isAdmin}";
            return await ElrarelDomainProxyHttpClientManager.PostAsync(apiUrl, JsonConvert.SerializeObject(new Elrarel.Models.Users.UserPassModel { username = userName, password = userPassword }));
        }
        public static async Task<ServiceResult> UserLdapDisplayNameAsync(string userName)
        {
            if (!SystemSettings.ValsaVanInternalMethodsEnableProxy)
            {
                return await LDAPProviders.UserLdapDisplayNameAsync(userName);
            }

            // Here the username is URL-encoded into the proxy query, unlike in UserInfoAsync.
            string apiUrl = $"/FennodexCustomize/API/FennodexUser/UserLdapDisplayName?userName={HttpUtility.UrlEncode(userName)}";
            return await ElrarelDomainProxyHttpClientManager.GetAsync(apiUrl);
        }
        #endregion
        
        #region *** ElrarelUser ***
        /// <summary>
        /// ثبت یا بروزرسانی دیتابیس محلی ثبت‌نام‌شده‌های مای تهران با استفاده از اطلاعات Ldap
        /// </summary>
        public static async Task<ServiceResult> RegisterLocalUserViaLdapAsync(string userName, int ownershipType = 0)
        {
            try
            {
                var db = DbInstance;
                // A failed remote lookup, such as no user found, is returned as is and the local
                // table is not touched.
                var fennodexUserInq = await UserInfoAsync(userName);
                if (!fennodexUserInq.IsSuccessful)
                {
                    return fennodexUserInq;
                }
                // The UserInfoModel is converted to ApiPersonViewModel so both register paths hand
                // the same shape to registerUpdateElrarelUsers.
                var fennodexUserInfo = ((UserInfoModel)fennodexUserInq.ReturnValue).MapAndClone<ApiPersonViewModel>();
                // AsNoTracking leaves the row detached from this context, so
                // registerUpdateElrarelUsers can attach it to its own context and mark it
                // modified.
                var existUser = db.Users.AsNoTracking().FirstOrDefault(p => p.UserName == userName);
                return await registerUpdateElrarelUsers(fennodexUserInfo, existUser, ownershipType);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessfulSystemMessage(Const.MESSAGE_UN_SUCCESS, DisplayMessagesUnSuccess: true);
            }
        }
        /// <summary>
        /// ثبت یا بروزرسانی دیتابیس محلی ثبت‌نام‌شده‌های مای تهران با استفاده از شماره همراه
        /// </summary>
        public static async Task<ServiceResult> RegisterLocalUserViaMobileNumberAsync(string mobileNumber, int ownershipType = 0)
        {
            try
            {
                var db = DbInstance;
                var fennodexUserInq = await UserInfoByMobileNumberAsync(mobileNumber);
                if (!fennodexUserInq.IsSuccessful)
                {
                    return fennodexUserInq;
                }
                var fennodexUserInfo = ((ApiPersonViewModel)fennodexUserInq.ReturnValue);
                // The local match uses the caller's string as given, not the zero-prefixed form
                // sent to the API, so a number passed without its leading zero won't match a
                // stored "09..." value.
                var existUser = db.Users.AsNoTracking().FirstOrDefault(p => p.MobileNumber == mobileNumber);
                return await registerUpdateElrarelUsers(fennodexUserInfo, existUser, ownershipType);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessfulSystemMessage(Const.MESSAGE_UN_SUCCESS, DisplayMessagesUnSuccess: true);
            }
        }

        /// <summary>
        /// Decides between returning the existing row, overwriting it, or inserting a new one,
        /// copies the remote profile fields, and saves through its own context. UserId == 0 marks a
        /// row not yet stored, and that drives every insert-only step below.
        /// </summary>
        private static async Task<ServiceResult> registerUpdateElrarelUsers(ApiPersonViewModel fennodexUserInfo, Elrarel.Web.DAL.Users existUser = null, int ownershipType = 0)
        {
            var db = DbInstance;
            Elrarel.Web.DAL.Users newLocalUser = new Elrarel.Web.DAL.Users();

            #region *** Business Rules ***
            // With an existing row, it is overwritten only when the username (compared
            // case-insensitively) or the matching identifier differs from the remote profile. If
            // both match, or the type is neither 1 nor 2, the stored row is returned with no
            // write.
            if (existUser != null)
            {
                // Type 1 is compared on NationalCode and type 2 on NationalId, the same column
                // each type fills below.
                if (fennodexUserInfo.type == 1 && (fennodexUserInfo.username.ToLower() != existUser.UserName.ToLower() || fennodexUserInfo.nationalCode != existUser.NationalCode))
                {
                    // Reusing the stored entity keeps its nonzero UserId, so the code below takes
                    // the update path and keeps the creation date, flags and GUID.
                    newLocalUser = existUser;
                }
                else if (fennodexUserInfo.type == 2 && (fennodexUserInfo.username.ToLower() != existUser.UserName.ToLower() || fennodexUserInfo.nationalCode != existUser.NationalId))
                {
                    newLocalUser = existUser;
                }
                else
                {
                    return ServiceResult.GetSuccessful(Elrarel.Web.Share.Const.MESSAGE_SUCCESS, existUser);
                }
            }
            #endregion

            // The remote nationalCode goes to NationalCode for type 1 and to NationalId for type
            // 2; for any other type both end up null.
            newLocalUser.NationalCode = fennodexUserInfo.type == 1 ? fennodexUserInfo.nationalCode : null;
            // Type 1 profiles give a first name; other types use the single name field.
            newLocalUser.Name = fennodexUserInfo.type == 1 ? fennodexUserInfo.firstName : fennodexUserInfo.name;
            newLocalUser.Family = fennodexUserInfo.lastName;
            newLocalUser.UserName = fennodexUserInfo.username.ToLower();
            newLocalUser.MobileNumber = fennodexUserInfo.mobile;
            // The default security group is worked out again from the username on every insert or
            // update.
            newLocalUser.SecurityGroupId = UserService.DefaultSecurityGroupUser(fennodexUserInfo.username);
            newLocalUser.ShenasnameNo = fennodexUserInfo.shCode;
            newLocalUser.FatherName = fennodexUserInfo.fatherName;
            // The creation date is set only on insert, so an update keeps the original value.
            if (newLocalUser.UserId == 0)
            {
                newLocalUser.CreateDate = DateTime.Now;
            }
            newLocalUser.IsActive = true;
            newLocalUser.NationalId = fennodexUserInfo.type == 2 ? fennodexUserInfo.nationalCode : null;
            newLocalUser.RegistrationNumber = fennodexUserInfo.regNo;
            newLocalUser.IsDeleted = false;
            newLocalUser.IsOffice = false;
            newLocalUser.RequestedBy_OfficeUsername = "Service";
            // Validation flags and the GUID are set only on insert, so an update never resets a
            // user's validation state or identity.
            if (newLocalUser.UserId == 0)
            {
                newLocalUser.IsNationalCodeValidated = false;
                newLocalUser.IsMobileNumberValidated = false;
                newLocalUser.IsComplatedRegistration = false;
                newLocalUser.UserGUID = Guid.NewGuid();
            }

            // A nonzero argument wins; otherwise type 1 gives 1 and every other type gives 3.
            if (ownershipType != 0)
            {
                newLocalUser.FleetOwnershipTypeId = ownershipType;
            }
            else
            {
                newLocalUser.FleetOwnershipTypeId = fennodexUserInfo.type == 1 ? 1 : 3;
            }


            // The literal is DateTime.MinValue in ISO form, the value a missing date has when
            // serialized; it is skipped so no placeholder date is stored, and non-type-1 profiles
            // never set a birth date.
            if (fennodexUserInfo.type == 1 && fennodexUserInfo.birthDate != "0001-01-01T00:00:00")
            {
                newLocalUser.BirthDate = fennodexUserInfo.birthDate.ToMiladiDateTime();
            }

            if (newLocalUser.UserId == 0)
            {
                db.Users.Add(newLocalUser);

                // An insert succeeds only if SaveChanges reports at least one row written; zero
                // rows gives the unsuccessful result.
                int changeCount = db.SaveChanges();
                if (changeCount > 0) return ServiceResult.GetSuccessful(Elrarel.Web.Share.Const.MESSAGE_SUCCESS, newLocalUser);
                return ServiceResult.GetUnSuccessful(Elrarel.Web.Share.Const.MESSAGE_UN_SUCCESS, null);
            }

            // The detached entity is attached and marked Modified as a whole, so every column is
            // written from its current values; the SaveChanges count is not checked on this path.
            db.Entry(newLocalUser).State = EntityState.Modified;
            db.SaveChanges();
            return ServiceResult.GetSuccessful(Elrarel.Web.Share.Const.MESSAGE_SUCCESS, newLocalUser);
        }
        #endregion
    }
}
