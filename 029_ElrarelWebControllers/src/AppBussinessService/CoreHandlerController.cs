/*
 * Exposes read-only HTTP GET endpoints over system and app settings. Two endpoints pass through
 * the ServiceResult from CoreHandlerService, and the other two read SystemSettings.DbSettingItems
 * directly without awaiting anything.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Controllers.Services;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
namespace Elrarel.Web.Controllers.Controllers
{
    /// <summary>
    /// Applies to every action in the class, so each request must come from an authenticated user.
    /// </summary>
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class CoreHandlerController : ApiController
    {

        [HttpGet]
        public async Task<ServiceResult> LoadSystemParams()
        {
            var res = await CoreHandlerService.LoadSystemParamsAsync();
            return res;
        }

        [HttpGet]
        public async Task<ServiceResult> PassCertificateValidation()
        {
            return await CoreHandlerService.PassCertificateValidationAsync();
        }

        [HttpGet]
        public async Task<object> DbSystemParams()
        {
            // Serializes the whole settings object with the ToJson extension and returns that
            // result, rather than handing the object to the response formatter.
            var result = SystemSettings.DbSettingItems.ToJson();
            return result;
        }



        [HttpGet]
        public async Task<object> AppParams()
        {
            // The anonymous object's property names become the response keys, so only these seven
            // app fields are exposed, not the full settings.
            return new
            {
                AppVersion= SystemSettings.DbSettingItems.AppVersion,
                AppIsAcitve = SystemSettings.DbSettingItems.AppIsAcitve,
                AppDisabledMessge = SystemSettings.DbSettingItems.AppDisabledMessge,
                AppDownloadBazaarLink = SystemSettings.DbSettingItems.AppDownloadBazaarLink,
                AppDownloadDirectLink = SystemSettings.DbSettingItems.AppDownloadDirectLink,
                AppDownloadMayketLink = SystemSettings.DbSettingItems.AppDownloadMayketLink,
                AppDownloadSibcheLink = SystemSettings.DbSettingItems.AppDownloadSibcheLink,
            };
        }
    }

}
