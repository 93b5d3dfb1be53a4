/*
 * Sends GET and POST requests through the HttpClient named ElrarelDomainProxy and turns each reply
 * into a ServiceResult. Each call prefixes the caller's relative url with a base address read from
 * SystemSettings.DomainRef. A success body is parsed as ServiceResult JSON. A failing status or a
 * thrown exception becomes an unsuccessful result, so callers get a result object instead of an
 * exception.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Share.ExtensionMethods;
using Newtonsoft.Json;


namespace Elrarel.Web.Share.Core.HttpClientFactory
{
    /// <summary>
    /// آماده سازی کلاینت جهت استفاده در ارتباط با بردار
    /// </summary>
    public static class ElrarelDomainProxyHttpClientManager
    {
        public static HttpClient RetClient()
        {
            var client = HttpClientFactoryManager.GetHttpClient("ElrarelDomainProxy");
            return client;
        }

        /// <summary>
        /// Set once when the class is first used, so later changes to SystemSettings.DomainRef are
        /// not picked up.
        /// </summary>
        static string baseUrl = SystemSettings.DomainRef;

        public static string RetBaseUrl()
        {
            return (baseUrl);
        }

        /// <summary>
        /// متد عمومی جهت ارسال پست درخواست و بدست آوردن نتیجه
        /// همیشه رشته صرف می فرستند
        /// </summary>
        public static async Task<ServiceResult> PostAsync(string url, string param)
        {
            try
            {
                HttpClient client = RetClient();
                // The two parts are joined by plain concatenation, so any separating slash must
                // come from either the base address or url.
                url = baseUrl + url;


                // An empty or whitespace-only param sends the POST with no body rather than an
                // empty JSON string.
                var requestContent = param.IsNullOrEmptyOrWhiteSpace() ? null : new StringContent(param, System.Text.Encoding.UTF8, "application/json");
                var response = await client.PostAsync(url, requestContent);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();

                    var resultModel = JsonConvert.DeserializeObject<ServiceResult>(result);
                    return resultModel;
                }

                // S9 marks a non-success status and passes its numeric code, while S10 below marks
                // a thrown exception and passes null instead.
                return ServiceResult.GetUnSuccessful("خطای ارتباط با سرویس داخلی (S9)", (int)response.StatusCode, "پيام سيستم", false);

            }
            catch (Exception ex)
            {
                // The exception is logged before being replaced by a generic failure result.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطای ارتباط با سرویس داخلی (S10)", null, "پيام سيستم", false);
            }
        }

        /// <summary>
        /// متد عمومی جهت ارسال گت درخواست و بدست آوردن نتیجه
        /// </summary>
        public static async Task<ServiceResult> GetAsync(string url)
        {
            try
            {
                HttpClient client = RetClient();
                url = baseUrl + url;

                var response = await client.GetAsync(url);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();

                    var resultModel = JsonConvert.DeserializeObject<ServiceResult>(result);

                    return resultModel;
                }

                // Same mapping as PostAsync, with S11 for a bad status and S12 for an exception.
                return ServiceResult.GetUnSuccessful("(S11) خطای ارتباط با سرویس داخلی", (int)response.StatusCode, "پيام سيستم", false);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("(S12) خطای ارتباط با سرویس داخلی", null, "پيام سيستم", false);
            }
        }
    }
}
