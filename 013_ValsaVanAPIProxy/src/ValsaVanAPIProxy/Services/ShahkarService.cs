/*
 * Checks whether a national code and a mobile number belong together, using the Shahkar matching
 * endpoint and a database table of earlier answers. Each call first looks up the newest stored row
 * for the pair. If that row is recent enough, the stored answer is returned. Otherwise the
 * endpoint is called over HTTP. Match and mismatch answers are written back to that row, or to a
 * new one, in the same context. Rate-limit, server-error and unknown codes are logged or returned
 * without being stored, so the next call asks the service again.
 */
using Elrarel.ValsaVanAPIProxy.HttpClientManagers;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Core.HttpClientFactory;
using Elrarel.Web.Share.ExtensionMethods;
using Elmah;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace Elrarel.ValsaVanAPIProxy.Services
{
    public static class ShahkarService
    {
        /// <summary>
        /// Each access creates a new context, so the method keeps the one instance in db. The
        /// cached row is tracked by that context, which lets the later SaveChanges calls persist
        /// edits made to it.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async System.Threading.Tasks.Task<ServiceResult> MatchingNationalCodeAndMobileAsync(
                    string nationalCode, 
                    string mobile,
                    bool fromCache = true
        )
        {
            try
            {
                var db = DbInstance;

                { 
                    var longNationalCode = nationalCode.ToLong();
                    var longMobileNumber = mobile.ToLong();

                    // Ordering by Id descending picks the latest row when the pair was stored more
                    // than once. Later updates only ever touch this row.
                    var cacheResult = db.Shahkar
                        .OrderByDescending(p=>p.Id)
                        .FirstOrDefault(p => p.NationalCode == longNationalCode && p.ServiceNumber == longMobileNumber);

                    // The cache is consulted only when the caller allows it and the row has a
                    // valid request and a non-null result. Any other case falls through to a live
                    // call, and cacheResult is kept so that row is overwritten.
                    if (fromCache && cacheResult != null && cacheResult.IsValidRequest.HasValue && cacheResult.IsValidRequest.Value && cacheResult.IsValidResult.HasValue)
                    {
                        // A positive answer is reused while it is younger than the "IfResultValid"
                        // day setting. With 30 days, a row inquired 10 days ago is returned, and
                        // one from 40 days ago is refreshed.
                        if (cacheResult.IsValidResult.Value
                            && cacheResult.InquiryDate.HasValue
                            && cacheResult.InquiryDate.Value > DateTime.Now.AddDays(-SystemSettings.DbSettingItems.ValidatingServiceCache_Shahkar_ReInquiry_AfterSomeDays_IfResultValid))
                        {
                            var serviceResult = JsonConvert.DeserializeObject<ShahkarResponse>(cacheResult.ServiceResult);
                            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, serviceResult);
                        }
                        // Negative answers have their own age limit. Their stored ServiceResult is
                        // the plain message text written by the 600 or 311 branch, and it is
                        // returned as the failure message.
                        if (!cacheResult.IsValidResult.Value
                            && cacheResult.InquiryDate.HasValue
                            && cacheResult.InquiryDate.Value > DateTime.Now.AddDays(-SystemSettings.DbSettingItems.ValidatingServiceCache_Shahkar_ReInquiry_AfterSomeDays_IfResultNotValid))
                        {
                            return ServiceResult.GetUnSuccessful(cacheResult.ServiceResult);
                        }
                    }


                    var client = FennodexEsb165ClientManager.RetClient();
                    var apiURL = FennodexEsb165ClientManager.RetBaseUrl() +@"/Shahkar/Matching";

                    // The number and code go out as form fields in a URL-encoded POST body.
                    var parameters = new Dictionary<string, string>
                    {
                        {"serviceNumber", "0"+longMobileNumber.ToString()},
                        {"identificationNo", nationalCode}
                    };

                    var encodedContent = new FormUrlEncodedContent(parameters);
                    var result = await client.PostAsync(apiURL, encodedContent);


                    if (result.StatusCode == HttpStatusCode.OK)
                    {
                        var authResult = await result.Content.ReadAsStringAsync();

                        var shahkarResult = JsonConvert.DeserializeObject<ShahkarResponse>(await result.Content.ReadAsStringAsync());
                    
                        // The service's own outcome is carried as a string code in the response
                        // field, separate from the HTTP status.
                        switch (shahkarResult.response)
                        {
                            #region Success
                            // A match stores the raw body with IsValidResult true. A stale or
                            // uncached row is refreshed in place rather than duplicated.
                            case "200":
                                {

                                    // Cache before Validate Result
                                    if (cacheResult == null)
                                    { 
                                        db.Shahkar.Add(new Shahkar { ServiceNumber = longMobileNumber, NationalCode = longNationalCode, IsValidRequest = true, InquiryDate = DateTime.Now, ServiceResult = authResult, IsValidResult = true });
                                        db.SaveChanges();
                                    }
                                    else
                                    { 
                                        cacheResult.ServiceNumber = longMobileNumber;
                                        cacheResult.NationalCode = longNationalCode;
                                        cacheResult.IsValidRequest = true;
                                        cacheResult.InquiryDate = DateTime.Now;
                                        cacheResult.ServiceResult = authResult;
                                        cacheResult.IsValidResult = true;

                                    }
                                    db.SaveChanges();

                                    return ServiceResult
                                        .GetSuccessful("کدملی و شماره موبایل با موفقیت تطبیق داده شد ", (int)System.Net.HttpStatusCode.OK);
                                }
                            #endregion Success

                            #region Failed

                            // Code 330 is logged to Elmah and returned as a retry message. It is
                            // not stored, so the pair is asked again next time.
                            case "330":  
                                {
                                    ErrorSignal.FromContext(HttpContext.Current).Raise(new Exception("تعداد درخواست بر ثانیه از سقف تعیین شده برای شما عبور کرده است"));

                                    return ServiceResult
                                    .GetUnSuccessful("لطفاً چند لحظه دیگر مجددا تلاش کنید", 330);
                                }
                           
                            // Code 500 is handled like 330: logged, retry message, no cache write.
                            case "500":
                                {
                                    ErrorSignal.FromContext(HttpContext.Current).Raise(new Exception("وبسرویس شاهکار دچار مشکل شده است، لطفاً چند لحظه دیگر مجددا تلاش کنید"));

                                    return ServiceResult
                                    .GetUnSuccessful("لطفاً چند لحظه دیگر مجددا تلاش کنید", 500);
                                }

                            case "600":
                                {
                                    if (cacheResult == null)
                                    { 
                                        db.Shahkar.Add(new Shahkar { ServiceNumber = longMobileNumber, NationalCode = longNationalCode, IsValidRequest = true, InquiryDate = DateTime.Now, ServiceResult = "شماره موبایل با کد ملی اعلام شده هم خوانی ندارد", IsValidResult = false });

                                    }
                                    else
                                    { 
                                        cacheResult.ServiceNumber = longMobileNumber;
                                        cacheResult.NationalCode = longNationalCode;
                                        cacheResult.IsValidRequest = true;
                                        cacheResult.InquiryDate = DateTime.Now;
                                        cacheResult.ServiceResult = "شماره موبایل با کد ملی اعلام شده هم خوانی ندارد";
                                        cacheResult.IsValidResult = false;
                                    }
                                    db.SaveChanges();

                                    return ServiceResult
                                    .GetUnSuccessful("شماره موبایل با کد ملی اعلام شده هم خوانی ندارد", 600);
                                }
                            
                            // Code 311 follows the same pattern as 600, but with its own message
                            // and code.
                            case "311": 
                                {
                                    if (cacheResult == null)
                                        db.Shahkar.Add(new Shahkar { ServiceNumber = longMobileNumber, NationalCode = longNationalCode, IsValidRequest = true, InquiryDate = DateTime.Now, ServiceResult = "کد ملی و یا شماره همراه نامعتبر می باشد", IsValidResult = false });
                                    else
                                    {
                                        cacheResult.ServiceNumber = longMobileNumber;
                                        cacheResult.NationalCode = longNationalCode;
                                        cacheResult.IsValidRequest = true;
                                        cacheResult.InquiryDate = DateTime.Now;
                                        cacheResult.ServiceResult = "کد ملی و یا شماره همراه نامعتبر می باشد";
                                        cacheResult.IsValidResult = false;

                                    }
                                    db.SaveChanges();

                                    return ServiceResult
                                    .GetUnSuccessful("کد ملی و یا شماره همراه نامعتبر می باشد", 311);
                                }



                            // Unknown codes return a generic failure with code 0 and leave the
                            // cache untouched.
                            default:

                                return ServiceResult
                                    .GetUnSuccessful("در روند اعتبار سنجی شماره موبایل و کد ملی خطایی پیش آمده لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید ", 0);

                            #endregion Failed
                        }
                    }
                }

                return ServiceResult.GetUnSuccessful("خطای سرویس شاهکار ", 0);
            }
            catch(Exception ex)
            {
                ex.ElmahLog();

                return ServiceResult
                                    .GetUnSuccessful("در روند اعتبار سنجی شماره موبایل و کد ملی خطایی پیش آمده لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید ", 0);

            }

        }
    }
}
