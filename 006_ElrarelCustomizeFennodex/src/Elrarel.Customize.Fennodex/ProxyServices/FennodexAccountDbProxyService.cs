/*
 * Lets callers fetch account data either in process or through the HTTP API, chosen per call by
 * SystemSettings.ValsaVanInternalMethodsEnableProxy. When the setting is off, each method calls
 * the matching FennodexAccountDbService method directly. When it is on, the method sends a GET to
 * the FennodexUser controller route that wraps that same service method. Each relative URL
 * therefore has to match the controller's action and parameter names.
 */
using Elrarel.Customize.Fennodex.Services;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Core.HttpClientFactory;
using System;
using System.Net.Http;
using System.Threading.Tasks;
namespace Elrarel.Customize.Fennodex.ProxyServices
{
    public static class FennodexAccountDbProxyService
    {
        public static async Task<ServiceResult> PersonIndivisualInfoAsync(string userName)
        {
            if (!SystemSettings.ValsaVanInternalMethodsEnableProxy)
            {
                return await FennodexAccountDbService.PersonIndivisualInfoAsync(userName);
            }
            else
            {
                // The userName is inserted into the query as is. The reply from
                // ElrarelDomainProxyHttpClientManager is returned without unwrapping.
                var apiUrl = $"/FennodexCustomize/API/FennodexUser/PersonIndivisualInfo?userName={userName}";
                var result = await ElrarelDomainProxyHttpClientManager.GetAsync(apiUrl);
                return result;
            }
        }
        /// <summary>
        /// This method and CellPhoneByNationalCodeAsync return object rather than ServiceResult, so
        /// callers must cast the result from either branch themselves.
        /// </summary>
        public static async Task<object> PersonEnterpriseInfoAsync(string userName)
        {
            if (!SystemSettings.ValsaVanInternalMethodsEnableProxy)
            {
                return await FennodexAccountDbService.PersonEnterpriseInfoAsync(userName);
            }
            else
            {
                var apiUrl = $"/FennodexCustomize/API/FennodexUser/PersonEnterpriseInfo?userName={userName}";
                var result = await ElrarelDomainProxyHttpClientManager.GetAsync(apiUrl);
                return result;
            }
        }
        public async static Task<object> CellPhoneByNationalCodeAsync(string nationalCode)
        {
            if (!SystemSettings.ValsaVanInternalMethodsEnableProxy)
            {
                return await FennodexAccountDbService.CellPhoneByNationalCodeAsync(nationalCode);
            }
            else
            {
                var apiUrl = $"/FennodexCustomize/API/FennodexUser/CellPhoneByNationalCode?nationalCode={nationalCode}";
                var result = await ElrarelDomainProxyHttpClientManager.GetAsync(apiUrl);
                return result;
            }
        }
    }
}
