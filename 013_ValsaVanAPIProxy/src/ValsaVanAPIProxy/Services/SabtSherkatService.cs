/*
 * Looks up a company by its national ID at a remote registry endpoint and caches each outcome in
 * SabtSherkatha, keyed by that ID. InquiryAsync answers from the stored row while its verdict is
 * within the configured age window. Otherwise it sends a GET with the ID in the path and records
 * the result. A cache hit returns the deserialized model as it is, with no further screening.
 */
using Elrarel.ValsaVanAPIProxy.HttpClientManagers;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Core.HttpClientFactory;
using Elrarel.Web.Share.ExtensionMethods;
using Newtonsoft.Json;
using System;
using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;


namespace Elrarel.ValsaVanAPIProxy.Services
{
    public static class SabtSherkatService
    {
        /// <summary>
        /// Each read creates a fresh context. InquiryAsync keeps one instance, so the row it tracks
        /// is saved by that same SaveChanges.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();


        public static async Task<ServiceResult> InquiryAsync(
                    string nationalId,
                    bool fromCache = true
        )
        {
            try
            {
                var db = DbInstance;
                { 

                    // Convert.ToInt64 throws on non-numeric or out-of-range text. The catch turns
                    // that into an unsuccessful result with code 0.
                    var longNationalId = Convert.ToInt64(nationalId);

                    var cacheResult = db.SabtSherkatha
                        .FirstOrDefault(p => p.NationalId == longNationalId);

                    // A row answers only when its request completed and it holds a verdict. Each
                    // kind of verdict has its own day window from settings, and an expired row
                    // leads to a live call.
                    if (fromCache && cacheResult != null && cacheResult.IsValidRequest.HasValue && cacheResult.IsValidRequest.Value && cacheResult.IsValidResult.HasValue)
                    {
                        if (cacheResult.IsValidResult.Value 
                            && cacheResult.InquiryDate.HasValue 
                            && cacheResult.InquiryDate.Value > DateTime.Now.AddDays(-SystemSettings.DbSettingItems.ValidatingServiceCache_SabtSherkat_ReInquiry_AfterSomeDays_IfResultValid))
                        {
                            var serviceResult = JsonConvert.DeserializeObject<EstelamSabtSherkatModel>(cacheResult.ServiceResult);
                            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, serviceResult);
                        } 
                        if (!cacheResult.IsValidResult.Value 
                            && cacheResult.InquiryDate.HasValue 
                            && cacheResult.InquiryDate.Value > DateTime.Now.AddDays(-SystemSettings.DbSettingItems.ValidatingServiceCache_SabtSherkat_ReInquiry_AfterSomeDays_IfResultNotValid))
                        {
                            // For a negative verdict, the stored text is the remote response body,
                            // which is returned as the message.
                            return ServiceResult.GetUnSuccessful(cacheResult.ServiceResult);
                        } 
                    }

                    var client = FennodexEsb165ClientManager.RetClient();
                    // The path uses the ID string exactly as passed, while the cache key is the
                    // parsed number.
                    var apiURL = FennodexEsb165ClientManager.RetBaseUrl() + @"/v1/CorpReg/InquirySpecialByNationalCode/" + nationalId;

                    var result = await client.GetAsync(apiURL);
                    // The body is read before the status check so that 400 and 404 bodies can be
                    // cached and returned as the message.
                    var authResult = await result.Content.ReadAsStringAsync();              
           
                    switch ((int)result.StatusCode)
                    {
                        case 200:
                            #region Success

                            {
                                var serviceResult = JsonConvert.DeserializeObject<EstelamSabtSherkatModel>(authResult);
                                serviceResult.CorrectArabicChars();
                                serviceResult.ToEnglishNumbers();

                                // An existing row is updated in place, otherwise a new one is
                                // added, so each ID keeps one row. The raw body is stored, not the
                                // normalized model.
                                if(cacheResult != null)
                                { 
                                    cacheResult.InquiryDate = DateTime.Now;
                                    cacheResult.ServiceResult = authResult;
                                    cacheResult.IsValidRequest = true;
                                    cacheResult.IsValidResult = true;
                                }
                                else
                                    db.SabtSherkatha.Add(new SabtSherkatha { NationalId = longNationalId, InquiryDate = DateTime.Now, ServiceResult = authResult, IsValidRequest = true, IsValidResult = true});
                                db.SaveChanges();

                                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, serviceResult);
                            }

                            #endregion Success

                        // 400 and 404 are both cached as negative verdicts, and both are reported
                        // with code 404.
                        case 400:
                        case 404:

                            if (cacheResult != null)
                            {
                                cacheResult.InquiryDate = DateTime.Now;
                                cacheResult.ServiceResult = authResult;
                                cacheResult.IsValidRequest = true;
                                cacheResult.IsValidResult = false;
                            }
                            else
                                db.SabtSherkatha.Add(new SabtSherkatha { NationalId = longNationalId, InquiryDate = DateTime.Now, ServiceResult = authResult, IsValidRequest = true, IsValidResult = false });
                            db.SaveChanges();

                            return ServiceResult.GetUnSuccessful(authResult, 404);

                        default:

                            // Any other status returns a generic error with that code and leaves
                            // the cache unchanged.
                            return ServiceResult.GetUnSuccessful("خطای سرویس ثبت شرکت ها ", (int)result.StatusCode);
                    }
                }
            }
            catch(Exception ex)
            { 

                // Exceptions are logged through ElmahLog and reported as code 0.
                ex.ElmahLog();

                return ServiceResult.GetUnSuccessful("در روند اعتبار سنجی ثبت شرکت ها خطایی پیش آمده لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید ", 0);

            }
                                        
        }

    }

}
