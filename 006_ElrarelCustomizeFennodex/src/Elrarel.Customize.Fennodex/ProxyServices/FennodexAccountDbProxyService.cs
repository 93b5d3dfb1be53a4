using Elrarel.Customize.Fennodex.Services;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Core.HttpClientFactory;
using Elrarel.Web.Share.Core.Security;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using FennodexUser = Elrarel.Customize.Fennodex.Models.User;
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
                var apiUrl = $"/Customize/API/FennodexUser/PersonIndivisualInfo?userName={userName}";
                var result = await ElrarelDomainProxyHttpClientManager.GetAsync(apiUrl);
                return result;
            }
        }
        public static async Task<object> PersonEnterpriseInfoAsync(string userName)
        {
            if (!SystemSettings.ValsaVanInternalMethodsEnableProxy)
            {
                return await FennodexAccountDbService.PersonEnterpriseInfoAsync(userName);
            }
            else
            {
                var apiUrl = $"/Customize/API/FennodexUser/PersonEnterpriseInfoc?userName={userName}";
                var result = await ElrarelDomainProxyHttpClientManager.GetAsync(apiUrl);
                return result;
            }
        }
        public async static Task<object> CellPhoneByNationalCodeAsync(string nationalCode)
        {
            if (!SystemSettings.ValsaVanInternalMethodsEnableProxy)
            {
                return await FennodexAccountDbService.PersonIndivisualInfoAsync(nationalCode);
            }
            else
            {
                var apiUrl = $"/Customize/API/FennodexUser/PersonIndivisualInfo?nationalCode={nationalCode}";
                var result = await ElrarelDomainProxyHttpClientManager.GetAsync(apiUrl);
                return result;
            }
        }
    }
}
