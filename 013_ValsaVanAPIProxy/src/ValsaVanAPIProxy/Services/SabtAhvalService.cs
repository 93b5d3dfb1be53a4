/*
 * Verifies a national code and birth date pair against a remote civil-registry inquiry endpoint,
 * with a database cache in front of it. SabtEstelamAsync loads the SabtAhval row for the pair and
 * answers from it while the stored verdict is still within its configured age window. Otherwise it
 * posts the pair to the remote endpoint and writes the outcome back to that row. Answers from the
 * cache and from the live call both pass through convertToReadableReuslt and then
 * ReturnValidateResult. No exception escapes; each failure becomes an unsuccessful ServiceResult.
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
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.ValsaVanAPIProxy.Services
{
    public static class SabtAhvalService
    {
        /// <summary>
        /// Each read builds a new ElrarelEntities context, so a caller reads it once and keeps the
        /// instance. The row it loads is then saved by SaveChanges on that same context.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();


        /// <summary>
        /// fromCache only decides whether a stored row may answer. The row is still loaded when it
        /// is false, so a live result updates it instead of adding a second row for the same pair.
        /// </summary>
        public static async Task<ServiceResult> SabtEstelamAsync(
                    string birthDate, 
                    string nationalCode,
                    bool fromCache = true
        )
        {
            try
            {
                var db = DbInstance;

                {
                    var longNationalCode = nationalCode.ToLong();
                    var intBirthDate = birthDate.ToInt32();

                    var cacheResult = db.SabtAhval
                        .FirstOrDefault(p => p.NationalCode == longNationalCode && p.BirthDate == intBirthDate);

                    // A row answers only when its last request completed (IsValidRequest true) and
                    // it holds a verdict. Any other row falls through to a live call.
                    if (fromCache && cacheResult != null && cacheResult.IsValidRequest.HasValue && cacheResult.IsValidRequest.Value && cacheResult.IsValidResult.HasValue )
                    {
                        // A positive verdict lasts for the IfResultValid setting, in days. With 30
                        // and an InquiryDate 10 days ago, the row is used; at 40 days it is
                        // skipped and a fresh inquiry follows.
                        if (cacheResult.IsValidResult.Value 
                            && cacheResult.InquiryDate.HasValue 
                            && cacheResult.InquiryDate.Value > DateTime.Now.AddDays(-SystemSettings.DbSettingItems.ValidatingServiceCache_SabtAhval_ReInquiry_AfterSomeDays_IfResultValid))
                        {
                            var serviceResult = JsonConvert.DeserializeObject<EstelamSabtAhvalResultModel>(cacheResult.ServiceResult);
                            // The cached JSON goes through the same mapping and screening as a
                            // live answer, so a death date or error detail still turns a cache hit
                            // into a failure.
                            return await ReturnValidateResult(convertToReadableReuslt(serviceResult));
                        }
                        // A negative verdict has its own day window and returns the stored message
                        // text directly.
                        if (!cacheResult.IsValidResult.Value
                            && cacheResult.InquiryDate.HasValue 
                            && cacheResult.InquiryDate.Value > DateTime.Now.AddDays(-SystemSettings.DbSettingItems.ValidatingServiceCache_SabtAhval_ReInquiry_AfterSomeDays_IfResultNotValid))
                        {
                            return ServiceResult.GetUnSuccessful(cacheResult.ServiceResult);
                        }
                    }


                    
                    var client = FennodexEsb165ClientManager.RetClient();
                    var apiURL = FennodexEsb165ClientManager.RetBaseUrl() + @"/v1/Civil/SabtEstelam";

                    var param = new SabtAhvalInquiryModel
                    {
                        birthDate = intBirthDate,
                        nationalCode = longNationalCode
                    };

                    var content = JsonConvert.SerializeObject(param);
                    var requestContent = new StringContent(content, Encoding.UTF8, "application/json");
                    var result = await client.PostAsync(apiURL, requestContent);

              


            
                    // The status code is compared as an integer so that a nonstandard code such as
                    // 600 can have its own case.
                    switch ((int)result.StatusCode)
                    {
                        case 200:
                            #region Success

                            {
                                var authResult = await result.Content.ReadAsStringAsync();

                                var serviceResult = JsonConvert.DeserializeObject<EstelamSabtAhvalResultModel>(authResult);
                                // Text and digits are normalized before mapping, but the row below
                                // stores the raw body from authResult.
                                serviceResult.CorrectArabicChars();
                                serviceResult.ToEnglishNumbers();

                                var finalResult = convertToReadableReuslt(serviceResult);

                                // Cache before Validate Result
                                if (cacheResult == null)
                                    db.SabtAhval.Add(new SabtAhval
                                    {
                                        BirthDate = intBirthDate,
                                        NationalCode = longNationalCode,
                                        IsValidRequest = true,
                                        IsValidResult = true,
                                        InquiryDate = DateTime.Now,
                                        ServiceResult = authResult
                                    });
                                else
                                {
                                    // An existing row is overwritten in place, which keeps one row
                                    // per code and date pair.
                                    cacheResult.BirthDate = intBirthDate;
                                    cacheResult.NationalCode = longNationalCode;
                                    cacheResult.IsValidRequest = true;
                                    cacheResult.IsValidResult = true;
                                    cacheResult.InquiryDate = DateTime.Now;
                                    cacheResult.ServiceResult = authResult;
                                }


                                db.SaveChanges();

                                // Caching happens before screening. A response carrying an error
                                // or a death date is therefore stored with IsValidResult true, and
                                // every later cache hit screens it again.
                                return await ReturnValidateResult(finalResult);

                            }

                            #endregion Success

                        case 404:

                            // A 404 is cached as a negative verdict with a fixed message. An
                            // existing row keeps its key fields, since they already match the
                            // lookup.
                            if (cacheResult == null)
                                db.SabtAhval.Add(new SabtAhval
                                {
                                    BirthDate = intBirthDate,
                                    NationalCode = longNationalCode,
                                    IsValidRequest = true,
                                    IsValidResult = false,
                                    InquiryDate = DateTime.Now,
                                    ServiceResult = "کدملی و تاریخ تولد تطبیق داده نشد"
                                });
                            else
                            {
                                cacheResult.IsValidRequest = true;
                                cacheResult.IsValidResult = false;
                                cacheResult.InquiryDate = DateTime.Now;
                                cacheResult.ServiceResult = "کدملی و تاریخ تولد تطبیق داده نشد";
                            }
                            db.SaveChanges();

                            return ServiceResult.GetUnSuccessful("کدملی و تاریخ تولد تطبیق داده نشد");

                        case 600:

                            // 600 returns the same message as 404 but writes nothing, so the next
                            // call queries the endpoint again.
                            return ServiceResult.GetUnSuccessful("کدملی و تاریخ تولد تطبیق داده نشد");

                        default:

                            // Any other status returns a generic error carrying the status code
                            // and leaves the cache untouched.
                            return ServiceResult.GetUnSuccessful("خطای سرویس ثبت احوال - لطفا ساعاتی بعد مجدد اقدام نمایید ", (int)result.StatusCode);
                    }
                }
            }
            catch(Exception ex)
            {
                // Exceptions from the database, the HTTP call or deserialization are logged
                // through ElmahLog and reported with code 0.
                ex.ElmahLog();

                return ServiceResult.GetUnSuccessful("در روند اعتبار سنجی ثبت احوال خطایی پیش آمده لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید ", 0);
            }
        }

        /// <summary>
        /// Checks run in order. A non-null DetailError fails with its first entry; then a non-blank
        /// DeathDate fails with a fixed message. Only when both pass does it succeed, with the
        /// model as its data.
        /// </summary>
        private static async Task<ServiceResult> ReturnValidateResult(NationalCodeServiceResultModel param)
        {
            if (param.DetailError != null)
            {
                return ServiceResult.GetUnSuccessful(param.DetailError[0]);
            }

            if (!param.DeathDate.IsNullOrEmptyOrWhiteSpace())
                return ServiceResult.GetUnSuccessful("درخواست کننده فوت کرده است");

                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, param);
        }

        private static NationalCodeServiceResultModel convertToReadableReuslt(EstelamSabtAhvalResultModel serviceResult)
        {
            // NationalCode uses a ten-digit pattern, which pads a numeric nin with leading zeros,
            // so 12345678 becomes 0012345678. Nin keeps the raw value.
            var Result = new NationalCodeServiceResultModel
            {
                FirstName = serviceResult.name,
                LastName = serviceResult.family,
                FatherName = serviceResult.fatherName,
                NationalCode = string.Format("{0:0000000000}", serviceResult.nin),
                ShenasnameNo = serviceResult.shenasnameNo,
                BirthDate = convertToEnDate(serviceResult.birthDate),
                PersianBirthDate = convertToPersianDate(serviceResult.birthDate),
                DetailError = serviceResult.exceptionMessage,
                BookNo = serviceResult.bookNo,
                BookRow = serviceResult.bookRow,
                DeathDate = serviceResult.deathDate,
                DeathStatus = serviceResult.deathStatus,
                Gender = serviceResult.gender,
                Message = serviceResult.message,
                Nin = serviceResult.nin,
                OfficeCode = serviceResult.officeCode,
                OfficeName = serviceResult.officeName,
                ShenasnameSeri = serviceResult.shenasnameSeri,
                ShenasnameSerial = serviceResult.shenasnameSerial
            };
            return Result;
        }

        private static string convertToPersianDate(int birthDate)
        {
            var stringBirthdate = birthDate.ToString();
            // The slash at 6 goes in first so that index 4 still points at the original digit.
            // 14020315 becomes 140203/15 and then 1402/03/15.
            return stringBirthdate.Insert(6, "/").Insert(4, "/");
        }

        private static DateTime convertToEnDate(int birthDate)
        {
            var stringBirthdate = birthDate.ToString();
            // Builds the same slashed string as convertToPersianDate and passes it to
            // ToMiladiDateTime to get the DateTime.
            var persianBirthDate = stringBirthdate.Insert(6, "/").Insert(4, "/");
            return persianBirthDate.ToMiladiDateTime();

        }

    }

}
