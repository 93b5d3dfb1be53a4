/*
 * Wraps an external vehicle API reached through FennodexApiClientManager, with one HTTP call per
 * method. Each method turns the response status into a ServiceResult. Success carries either a
 * parsed model or the raw body. Known non-standard status codes map to fixed messages, and other
 * failures return "code : message" with the numeric code attached. Only the noCatch overload of
 * VehicleInquiryAsync catches exceptions; the other methods let them reach the caller.
 */
using Elrarel.ValsaVanAPIProxy.HttpClientManagers;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Share;
using Elrarel.Web.Share;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Data.Entity;
using static Elrarel.Customize.Fennodex.Enums.FennodexServiceStatusEnums;
using Elrarel.Customize.Fennodex.HttpClientManagers;

namespace Elrarel.Customize.Fennodex.Services
{
    public class FennodexVehiclesService
    {
        /// <summary>
        /// With a single argument, C# overload resolution binds to VehicleInquiryAsync(string)
        /// below, because that candidate needs no default value; this overload runs only when
        /// noCatch is passed explicitly.
        /// </summary>
        public static async Task<ServiceResult> VehicleInquiryAsync(string vin, int noCatch = 1)
        {
            HttpClient client = FennodexApiClientManager.RetClient();
            // With defaults, vin "ABC" gives
            // "{base}/api/v1/Vehicle/Inquiry/query-vin?vin=ABC&no_cache=1".
            string apiURL = string.Format("{0}/api/v1/Vehicle/Inquiry/query-vin?vin={1}&no_cache={2}", FennodexApiClientManager.RetBaseUrl(), vin, noCatch);
            string msg = "";
            try
            {
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                HttpResponseMessage response = await client.GetAsync(apiURL);
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        var data = await response.Content.ReadAsStringAsync();
                        // Parses to a token first and then re-reads its text, so a body that is a
                        // JSON string containing JSON is unwrapped before the model is read.
                        object deserializeData = JsonConvert.DeserializeObject(data);
                        VehilceQueryModel result = JsonConvert.DeserializeObject<VehilceQueryModel>(deserializeData.ToString());
                        // A 200 response with success false falls through to the unsuccessful
                        // result, giving "200 : " with an empty message.
                        if (!result.success)
                        {
                            object deserializeFailData = JsonConvert.DeserializeObject(deserializeData.ToString());
                            break;
                        }
                        // Copies the top-level license onto the content model, so the caller gets
                        // the plate together with the vehicle data.
                        result.content.PlateNo = result.license;
                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.content);
                    case HttpStatusCode.BadGateway:
                    case (HttpStatusCode)605:
                        msg = "خطایی اتفاق افتاد، دقایقی دیگر مجدد تلاش کنید";
                        break;
                    case (HttpStatusCode)680:
                        msg = "تعداد استعلام روزانه شما پایان یافته است";
                        break;
                    case (HttpStatusCode)662:
                        msg = "vin نامعتبر است";
                        break;
                }
                // Reached for every status except a successful 200; for example 680 yields its
                // fixed message as "680 : …" with code 680, and an unlisted status such as 500
                // yields "500 : ".
                return ServiceResult.GetUnSuccessful($"{Convert.ToString((int)response.StatusCode)} : {msg}", (int)response.StatusCode);
            }
            catch (Exception ex)
            {
                // Any exception, whether from the network or from parsing, is reduced to this
                // fixed text with no status code.
                return ServiceResult.GetUnSuccessful("Error 111");
            }
        }
        public static async Task<ServiceResult> AddVehicleAsync(NewVehiclePostModel item)
        {
            HttpClient client = FennodexApiClientManager.RetClient();
            // Always posts with forced=true; the item is sent as a UTF-8 JSON body.
            string apiURL = string.Format("{0}/api/v1/Vehicle?forced=true", FennodexApiClientManager.RetBaseUrl());
            string msg = "";
            var content = JsonConvert.SerializeObject(item);
            StringContent requestContent = new StringContent(content, Encoding.UTF8, "application/json");
            HttpResponseMessage result = await client.PostAsync(apiURL, requestContent);
            switch (result.StatusCode)
            {
                case HttpStatusCode.OK:
                // Status 698 is treated the same as 200, and both return the raw response body as
                // the payload.
                case (HttpStatusCode)698:
                    string authResult = await result.Content.ReadAsStringAsync();
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, authResult);
                case HttpStatusCode.BadGateway:
                case (HttpStatusCode)605:
                    msg = "خطایی اتفاق افتاد، دقایقی دیگر مجدد تلاش کنید";
                    break;
                case (HttpStatusCode)627:
                    msg = "نام کاربری صحیح نیست";
                    break;
                case (HttpStatusCode)663:
                    msg = "این پلاک توسط فرد دیگری ثبت شده است";
                    break;
                case (HttpStatusCode)662:
                    msg = "vin نامعتبر است";
                    break;
                default:
                    // For statuses not listed, the message comes from FirstErrorValue on the body;
                    // when that returns null, the message stays empty.
                    string errorResult = await result.Content.ReadAsStringAsync();
                    msg = FennodexApiClientManager.FirstErrorValue(errorResult) ?? msg;
                    break;
            }

            return ServiceResult.GetUnSuccessful(Convert.ToString((int)result.StatusCode) + " : " + msg, (int)result.StatusCode);
        }
        public static async Task<ServiceResult> AddVehicleWithoutInquiryAsync(VehicleWithoutInquiryModel item)
        {
            HttpClient client = FennodexApiClientManager.RetClient();
            string apiURL = string.Format("{0}/api/v1/Vehicle/without-none-inquiry", FennodexApiClientManager.RetBaseUrl());
            string msg = "";
            var content = JsonConvert.SerializeObject(item);
            StringContent requestContent = new StringContent(content, Encoding.UTF8, "application/json");
            HttpResponseMessage result = await client.PostAsync(apiURL, requestContent);
            switch (result.StatusCode)
            {
                // Only 200 succeeds, and its body is deserialized into
                // DecreaseByUserResultViewModel.
                case HttpStatusCode.OK:
                    string authResult = await result.Content.ReadAsStringAsync();
                    var jsonObject = JsonConvert.DeserializeObject<DecreaseByUserResultViewModel>(authResult);
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, jsonObject);
            }
            // Every non-200 status takes its message from the body's first error value, so there
            // are no fixed messages here.
            string errorResult = await result.Content.ReadAsStringAsync();
            msg = FennodexApiClientManager.FirstErrorValue(errorResult) ?? msg;

            return ServiceResult.GetUnSuccessful(Convert.ToString((int)result.StatusCode) + " : " + msg, (int)result.StatusCode);
        }

        public static async Task<ServiceResult> CartollAsync(string vin)
        {
            HttpClient client = FennodexApiClientManager.RetClient();
            // The trailing slash lets the vin be appended as the final path segment.
            string apiURL = string.Format("{0}/api/v1/Cartoll/is-certificate/", FennodexApiClientManager.RetBaseUrl());
            string msg = "";
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            Uri uri = new Uri(apiURL + vin);
            HttpResponseMessage response = await client.GetAsync(uri);
            var strResp = await response.Content.ReadAsStringAsync();
            // Both OK and BadRequest produce successful results, each with its own fixed message
            // and the status code as payload, so callers must read the message or code to tell the
            // two answers apart.
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                    return ServiceResult.GetSuccessful("دارای مفاصا حساب می  باشد", (int)response.StatusCode);
                case HttpStatusCode.BadRequest:
                    return ServiceResult.GetSuccessful("فاقد مفاصاحساب می باشد", (int)response.StatusCode);
            }
            // Any other status gives an unsuccessful result whose message is empty, for example
            // "500 : ".
            return ServiceResult.GetUnSuccessful(Convert.ToString((int)response.StatusCode) + " : " + msg, (int)response.StatusCode);
        }
        public static async Task<ServiceResult> DebtInquiryAsync(string plateNo)
        {
            HttpClient client = FennodexApiClientManager.RetClient();
            // The plate is appended after the final "Plate=" of this fixed query string.
            string apiURL = string.Format("{0}/api/v1/DebtInquiry/Plate?Tokenusername=sample-user&ProductId=2&Plate=", FennodexApiClientManager.RetBaseUrl());
            string msg = "";
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            Uri uri = new Uri(apiURL + plateNo);
            HttpResponseMessage response = await client.GetAsync(uri);
            var strResp = await response.Content.ReadAsStringAsync();
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                    // The body is returned as an unparsed string.
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, strResp);
            }
            return ServiceResult.GetUnSuccessful(Convert.ToString((int)response.StatusCode) + " : " + msg, (int)response.StatusCode);
        }
        /// <summary>
        /// Selected for single-argument calls. It hits the Inquiry/Vin endpoint and reads the body
        /// directly into the model without the unwrapping pass the other overload does. It has no
        /// try/catch, so exceptions propagate.
        /// </summary>
        public static async Task<ServiceResult> VehicleInquiryAsync(string vin)
        {
            HttpClient client = FennodexApiClientManager.RetClient();
            string apiURL = string.Format("{0}/api/v1/Vehicle/Inquiry/Vin", FennodexApiClientManager.RetBaseUrl());
            string msg = "";
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            Uri uri = new Uri(apiURL + string.Format("?vin={0}", vin));
            HttpResponseMessage response = await client.GetAsync(uri);
            var strResp = await response.Content.ReadAsStringAsync();
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                    VehilceQueryModel result = JsonConvert.DeserializeObject<VehilceQueryModel>(strResp);
                    // As in the other overload, a 200 response with success false ends in "200 : "
                    // with an empty message.
                    if (!result.success)
                    {
                        break;
                    }
                    result.content.PlateNo = result.license;
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.content);
                case HttpStatusCode.BadGateway:
                case (HttpStatusCode)605:
                    msg = "خطایی اتفاق افتاد، دقایقی دیگر مجدد تلاش کنید";
                    break;
                case (HttpStatusCode)680:
                    msg = "تعداد استعلام روزانه شما پایان یافته است";
                    break;
                case (HttpStatusCode)662:
                    msg = "vin نامعتبر است";
                    break;
            }
            // The 605, 680 and 662 messages match those in the other overload; unlisted codes
            // leave the message empty.
            return ServiceResult.GetUnSuccessful(Convert.ToString((int)response.StatusCode) + " : " + msg, (int)response.StatusCode);
        }

    }
}
