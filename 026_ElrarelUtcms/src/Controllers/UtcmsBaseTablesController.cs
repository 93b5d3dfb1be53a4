/*
 * Developer controller over UtcmsBaseTablesService: two GET actions read cancel reasons and usage
 * types from the database, and two GET actions trigger their sync.
 */
using Elrarel.Utcms.Services;
using Elrarel.Web.Share.Attributes;
using PA.Framework;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Utcms.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class UtcmsBaseTablesController : ApiController
    {
        /// <summary>
        /// PaQueryable sits on both read actions so their results can take query options from the
        /// request.
        /// </summary>
        [PaQueryable]
        [HttpGet]
        public async Task<object> GetAllCancelReasonListFromDB()
        {
            return await UtcmsBaseTablesService.GetAllCancelReasonListFromDBAsync();
        }

        [PaQueryable]
        [HttpGet]
        public async Task<IQueryable> GetAllUsageTypeListFromDB()
        {
            return await UtcmsBaseTablesService.GetAllUsageTypeListFromDBAsync();
        }

        /// <summary>
        /// Sync runs on a GET request, so each call to this URL repeats the sync.
        /// </summary>
        [HttpGet]
        public async Task<object> SyncAllCancelReasonList()
        {
            return await UtcmsBaseTablesService.SyncAllCancelReasonListAsync();
        }

        [HttpGet]
        public async Task<object> SyncAllLicenseUsageTypeList()
        {
            return await UtcmsBaseTablesService.SyncAllLicenseUsageTypeListAsync();
        }
    }
}
