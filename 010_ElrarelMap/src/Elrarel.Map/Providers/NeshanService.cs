/*
 * Calls the map provider over HTTP for address search and reverse geocoding. OK replies are
 * deserialized into the result models, and any other status is turned into a message by
 * neshanErrorMapper. Both calls take the shared client from NeshanClientManager and return a
 * ServiceResult rather than throwing on a non-OK status. The default-location lookups switch on
 * SystemSettings.Customize and return a fixed coordinate pair as text or as an object; the two
 * switches hold the same pairs and must be changed together.
 */
using Elrarel.Map.HttpClientManagers;
using Elrarel.Map.Providers.Models;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Enums;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;

namespace Elrarel.Map.Providers
{
    public class NeshanService
    {
        /// <summary>
        /// Sends term, lat and lng as query values; on 200 the body is read as a
        /// NeshanSearchAddressResultModel and returned as ReturnValue.
        /// </summary>
        public  static async Task<ServiceResult> SearchAddressAsync(string term, double lat,double lng)
        {
            // The base address is taken from this client's BaseAddress, not from
            // NeshanClientManager.RetBaseUrl.
            HttpClient client = NeshanClientManager.RetClient();
            // ToString uses the current culture, so replacing '/' with '.' turns a value such as
            // "35/7" into "35.7" when that culture's decimal separator is '/', while a dot stays
            // as it is.
            var requestPath = $"/v1/search?term={term}&lat={(lat.ToString().Replace('/', '.'))}&lng={(lng.ToString().Replace('/', '.'))}";
            var response = await client.GetAsync(client.BaseAddress?.ToString() + requestPath);
            // Only status 200 counts as success; any other code, including other 2xx codes, goes
            // to the error mapper.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var responseResult = await response.Content.ReadAsStringAsync();
                var result = JsonConvert.DeserializeObject<NeshanSearchAddressResultModel>(responseResult);
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result, Const.MESSAGE_SYSTEM);
            }
            // The numeric status selects the message, so the caller gets text rather than the raw
            // code.
            return ServiceResult.GetUnSuccessful(neshanErrorMapper((int)response.StatusCode));
        }

        public static async Task<ServiceResult> ReverseGeoCodeToAddressAsync(double lat,double lng)
        {

            HttpClient client = NeshanClientManager.RetClient();
            // This path follows the base address without a leading slash and targets the v5
            // endpoint; coordinates get the same '/' to '.' replacement as the search call.
            var requestPath = client.BaseAddress?.ToString() + $"v5/reverse?lat={(lat.ToString().Replace('/','.'))}&lng={(lng.ToString().Replace('/', '.'))}";
            var response = await client.GetAsync(requestPath);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var responseResult = await response.Content.ReadAsStringAsync();
                // Extra JSON members are ignored and missing ones stay null; the controller casts
                // ReturnValue back to this type.
                var resultObject = JsonConvert.DeserializeObject<Map.Models.NeshanReverseGeoCodeToAddressModel>(responseResult);
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, resultObject, Const.MESSAGE_SYSTEM);

            }
            return ServiceResult.GetUnSuccessful(neshanErrorMapper((int)response.StatusCode));
        }


        /// <summary>
        /// Returns "lat,lng" text with a dot separator for the configured Customize value, matching
        /// DefaultCityLocationToObject case by case. An unlisted value returns a fixed message
        /// string instead of coordinates, so by type alone a caller cannot tell the two apart.
        /// </summary>
        public static string DefaultCityLocationToString()
        {
            switch (SystemSettings.Customize)
            {
                case CustomizeEnums.درب_گنبد :
                    return "35.70084,51.40198";
                case CustomizeEnums.گلستان:
                    return "31.88841,54.36486";
                case CustomizeEnums.لرستان:
                    return "36.28046,50.00593";
                case CustomizeEnums.قم:
                    return "34.09580,49.69060";
                case CustomizeEnums.مرکزی:
                    return "35.81222,51.00692";
                case CustomizeEnums.همدان:
                    return "34.32404,47.07329";
                case CustomizeEnums.کردستان:
                    return "35.31271,46.99743";
                case CustomizeEnums.خراسان_رضوی:
                    return "37.47602,57.33174";
                case CustomizeEnums.خوزستان:
                    return "31.32308,48.67894";
                case CustomizeEnums.هرمزگان:
                    return "27.17945,56.27752";
                default:
                    return "این سرویس برای شهر جاری تعریف نشده است";
            }
        }

        /// <summary>
        /// Uses the same mapping as the text version, but puts an anonymous object with lat and lng
        /// in ReturnValue, and an unlisted value yields an unsuccessful result that carries the
        /// message.
        /// </summary>
        public static ServiceResult DefaultCityLocationToObject()
        {
            switch (SystemSettings.Customize)
            {
                case CustomizeEnums.درب_گنبد:
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new
                    {
                        lat = 35.70084,
                        lng = 51.40198
                    }, Const.MESSAGE_SYSTEM);
                case CustomizeEnums.گلستان:
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new
                    {
                        lat = 31.88841,
                        lng = 54.36486
                    }, Const.MESSAGE_SYSTEM);
                case CustomizeEnums.لرستان:
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new
                    {
                        lat = 36.28046,
                        lng = 50.00593
                    }, Const.MESSAGE_SYSTEM);
                case CustomizeEnums.قم:
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new
                    {
                        lat = 34.09580,
                        lng = 49.6906
                    }, Const.MESSAGE_SYSTEM);
                case CustomizeEnums.مرکزی:
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new
                    {
                        lat = 35.81222,
                        lng = 51.00692
                    }, Const.MESSAGE_SYSTEM);
                case CustomizeEnums.همدان:
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new
                    {
                        lat = 34.32404,
                        lng = 47.07329
                    }, Const.MESSAGE_SYSTEM);
                case CustomizeEnums.کردستان:
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new
                    {
                        lat = 35.31271,
                        lng = 46.99743
                    }, Const.MESSAGE_SYSTEM);
                case CustomizeEnums.خراسان_رضوی:
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new
                    {
                        lat = 37.47602,
                        lng = 57.33174
                    }, Const.MESSAGE_SYSTEM);
                case CustomizeEnums.خوزستان:
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new
                    {
                        lat = 31.32308,
                        lng = 48.67894
                    }, Const.MESSAGE_SYSTEM);
                case CustomizeEnums.هرمزگان:
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new
                    {
                        lat = 27.17945,
                        lng = 56.27752
                    }, Const.MESSAGE_SYSTEM);
                default:
                    return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است");
            }
        }

        #region HelperPrivates
        /// <summary>
        /// Maps a provider HTTP status to a fixed message; codes 470, 480 to 485 and 500 each have
        /// their own text, and any other status, such as 404, falls to the default message.
        /// </summary>
        private static string neshanErrorMapper(int status)
        {
            switch (status)
            {
                case 470:
                    return "مختصات جغرافیایی ارسالی نامعتبر است.";
                case 480:
                    return "در صورتی که در فراخوانی وب‌سرویس از یک Api Key نامتعبر استفاده کنید یا Api Key خود را در header ارسال نکنید رخ خواهد داد.";
                case 481:
                    return "در صورتی که تعداد فراخوانی وب‌سرویس‌ها از میزان مجازی که برای شما تعیین شده‌است عبور کند رخ خواهد داد.";
                case 482:
                    return "چنانچه تعداد درخواست وب‌سرویس در دقیقه از حد مجاز عبور کند رخ خواهد داد.";
                case 483:
                    return "کلید دسترسی استفاده شده با سرویس فراخوانی شده همخوانی ندارد. بایستی از کلید دسترسی مرتبط با سرویس موردنظر استفاده کنید.";
                case 484:
                    return "با توجه به اسکوپ تعریف‌شده برای این کلید، شما مجاز به استفاده نیستید.";
                case 485:
                    return "سرویس فراخوانی شده با سرویس‌های تعریف‌شده برای این کلید دسترسی همخوانی ندارد.";
                case 500:
                    return "در صورت بروز خطایی غیر از خطاهای بالا این خطا گزارش می‌شود.";
                default:
                    return "خطای ناشناخته";
            }
        }
        #endregion
    }
}
