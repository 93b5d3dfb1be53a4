/*
 * Developer-facing controller whose actions each await one UTCMSManagerSync method to refresh a
 * base table and return its ServiceResult unchanged.
 */
using Elrarel.Share;
using Elrarel.Utcms.Services;
using Elrarel.Web.Share.Attributes;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Utcms.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class SyncUtcmsBaseTablesController : ApiController
    {
        /// <summary>
        /// With no verb attribute and a name not starting with an HTTP verb, Web API maps these
        /// actions to POST.
        /// </summary>
        public async Task<ServiceResult> SyncAllCarCategoriesTypes()
        {
            return await UTCMSManagerSync.SyncAllCarCategoriesTypesAsync();
        }

        public async Task<ServiceResult> SyncAllProvincesAndCities()
        {
            return await UTCMSManagerSync.SyncAllProvincesAndCitiesAsync();
        }

        public async Task<ServiceResult> SyncAllCarUsages()
        {
            return await UTCMSManagerSync.SyncAllCarUsagesAsync();
        }
    }
}
