/*
 * Static async wrappers for several inquiry services, each returning a ServiceResult.
 * Shahkar_MobileValidationAsync, SabtAhval_PersonInfoAsync and SabtSherkat_CompanyInfoAsync first
 * check SystemSettings.MasterServiceDirectCall and, when it is set, call the in-process service
 * directly. Otherwise each method builds a GET URL under ApiUrl with escaped query values and
 * sends it through the client from GsbHttpClientManager.RetClient. It then deserializes the JSON
 * body into a ServiceResult, or builds an unsuccessful one on a non-success status or a caught
 * exception. ApiUrl is the only shared state.
 */
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.ProxyServices.HttpClientManagers;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utility;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Core.HttpClientFactory;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Elrarel.ProxyServices.Services
{
    public class GsbProxyService
    {
        /// <summary>
        /// Evaluated once, when the class is first used, so a later change to ApiRef is not seen by
        /// these methods.
        /// </summary>
        private static string ApiUrl = SystemSettings.DbSettingItems.ApiRef + "/DesktopModules/ValsaVanAPIProxy/API/";

        /// <summary>
        /// Null becomes an empty parameter instead of an exception, and escaping keeps values from
        /// breaking the query; for example, "a b&amp;c" is sent as "a%20b%26c" rather than
        /// splitting at "&amp;".
        /// </summary>
        private static string EncodeQueryValue(string value)
        {
            return Uri.EscapeDataString(value ?? string.Empty);
        }
        public static async Task<ServiceResult> Shahkar_MobileValidationAsync(string cellNumber, string nationalCode, bool fromCahce = true)
        {
            try
            {
                // The direct result is returned as is, so the number normalization below applies
                // only to the HTTP path.
                if (SystemSettings.MasterServiceDirectCall)
                {
                    var result = await ValsaVanAPIProxy.Services.ShahkarService.MatchingNationalCodeAndMobileAsync(nationalCode, cellNumber, fromCahce);
                    return result;
                }

                // Rebuilds the number as "0" followed by cellNumber.Right(10), so callers may pass
                // it with or without a leading prefix.
                cellNumber = "0" + cellNumber.Right(10);
                var client = GsbHttpClientManager.RetClient();
                // bool.ToString() sends "True" or "False" with a capital letter, unlike the
                // lowercased value in SabtSherkat_CompanyInfoAsync.
                var uri = new Uri(ApiUrl + $"Shahkar/Matching?mobile={EncodeQueryValue(cellNumber)}&nationalCode={EncodeQueryValue(nationalCode)}&fromCache={fromCahce.ToString()}");
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    var output = JsonConvert.DeserializeObject<ServiceResult>(result);
                    return output;
                }

                // Reached only on a non-success HTTP status. Exceptions go to the catch below,
                // which prefixes the exception message instead.
                return ServiceResult.GetUnSuccessful("خطای دریاقت اطلاعات از سرویس شاهکار - لطفا ساعاتی بعد مراجعه فرمایید");
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful("خطای ارسال :" + ex.Message);
            }
        }

        public static async Task<ServiceResult> Symfa_ByPlateAsync(string plateNo, bool fromCahce = true)
        {
            try
            {
                // A non-success status leaves the try block and falls through to the generic
                // failure at the end of the method.
                var client = GsbHttpClientManager.RetClient();
                var uri = new Uri(ApiUrl + $"Symfa/InquiryByPlate?plate={EncodeQueryValue(plateNo)}");
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    var output = JsonConvert.DeserializeObject<ServiceResult>(result);
                    return output;
                }
            }
            catch (Exception ex)
            {
                // Carries the exception message as a second argument, separate from the generic
                // message.
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, ex.Message);
            }
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }
        public static async Task<ServiceResult> Symfa_ByPlateVINAsync(string plateNo, string vin, bool fromCahce = true)
        {
            try
            {

                var client = GsbHttpClientManager.RetClient();
                // The interpolated bool also renders as "True" or "False".
                var uri = new Uri(ApiUrl + $"Symfa/InquiryByPlateVin?plate={EncodeQueryValue(plateNo)}&vin={EncodeQueryValue(vin)}&fromCache={fromCahce}");
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    var output = JsonConvert.DeserializeObject<ServiceResult>(result);
                    return output;
                }

                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, ex.Message);
            }
        }

        /// <summary>
        /// متد تایید فردی در ثبت احوال
        /// </summary>
        public static async Task<ServiceResult> SabtAhval_PersonInfoAsync(int birthDate, string nationalCode, bool fromCahce = true)
        {
            // Both branches leave ReturnValue as JSON text. The direct branch serializes it
            // explicitly, and the HTTP branch later reads it back through ToString().
            try
            {
                if (SystemSettings.MasterServiceDirectCall)
                {
                    var result = await ValsaVanAPIProxy.Services.SabtAhvalService.SabtEstelamAsync(birthDate.ToString(), nationalCode, fromCahce);
                    result.ReturnValue = JsonConvert.SerializeObject(result.ReturnValue);
                    return result;
                }

                var client = GsbHttpClientManager.RetClient();
                var uri = new Uri(ApiUrl + $"SabtAhval/Inquiry?birthDate={birthDate}&nationalCode={EncodeQueryValue(nationalCode)}");
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    // JalaliDateTimeConverter is passed here and again at the inner
                    // deserialization, so date fields in both layers are read with the same
                    // converter.
                    var output = JsonConvert.DeserializeObject<ServiceResult>(result, new JalaliDateTimeConverter());
                    if(output.IsSuccessful)
                    {
                        // Only a successful outer result is re-parsed into
                        // NationalCodeServiceResultModel, so the checks below can turn an
                        // apparently successful inquiry into a failure.
                        var nationalCodeServiceResultModel = JsonConvert.DeserializeObject<NationalCodeServiceResultModel>(output.ReturnValue.ToString(), new JalaliDateTimeConverter());
                        // A NationalCode of "1" is handled as an error response, and its
                        // DetailError entries become the failure message.
                        if(nationalCodeServiceResultModel.NationalCode == "1")
                        {
                            string message = "";
                            foreach (string mss in nationalCodeServiceResultModel.DetailError)
                            {
                                message = message + mss;
                                // The "<br/>" separator is added only when there are several
                                // entries. For ["A","B"] the message is "A<br/>B<br/>", and for
                                // ["A"] it is just "A".
                                if (nationalCodeServiceResultModel.DetailError.Count > 1)
                                    message = message + "<br/>";
                                // When an entry contains this text, an extra sentence is appended
                                // right after that entry.
                                if (mss.Contains("ارتباط با سرویس ثبت امکان پذیر نیست"))
                                    message = message + "لطفا ساعاتی بعد مراجعه نمایید";
                            }
                            return ServiceResult.GetUnSuccessful(message, 613);
                        }
                        else if (nationalCodeServiceResultModel.DeathStatus == 1)
                        {
                            // A DeathStatus of 1 also overrides the successful result with its own
                            // code.
                            return ServiceResult.GetUnSuccessful("شخص مورد نظر فوت کرده است", 627);
                        }
                    }

                    // Any other outcome, including an unsuccessful outer result, goes back
                    // unchanged.
                    return output;
                }

                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, ex.Message);
            }
        }

        public static async Task<ServiceResult> SabtSherkat_CompanyInfoAsync(string nationalId, bool fromCahce = true)
        {
            // This check sits before the try block, so exceptions from the direct call reach the
            // caller instead of becoming a ServiceResult.
            if (SystemSettings.MasterServiceDirectCall)
            {
                var result = await ValsaVanAPIProxy.Services.SabtSherkatService.InquiryAsync(nationalId, fromCahce);
                result.ReturnValue = JsonConvert.SerializeObject(result.ReturnValue);
                return result;
            }
            try
            {
                var client = GsbHttpClientManager.RetClient();
                // The flag is lowercased here, giving "true" or "false".
                var uri = new Uri(ApiUrl + $"SabtSherkat/Inquiry?nationalId={EncodeQueryValue(nationalId)}&fromCache={fromCahce.ToString().ToLower()}");
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    var output = JsonConvert.DeserializeObject<ServiceResult>(result);
                    return output;
                }

                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, ex.Message);
            }
        }
    }
}
