/*
 * Exposes an anonymous endpoint that reports the PC POS client version read from the database
 * settings, wrapped in a successful ServiceResult.
 */
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using static Elrarel.Web.Share.Const;

using System.Threading.Tasks;
using Elrarel.Share.Extensions;
using static Elrarel.Web.Share.SystemSettings;
using Elrarel.Web.DAL;
using System.Data.Entity;
using Elrarel.Web.Share.Security;
using Elrarel.Utcms.Models;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Models.Payment;
using Elrarel.Payment.Services;

namespace Elrarel.Web.PcPos.Controllers
{
    [AllowAnonymous]
    [ShowInSwagger(true, "Developers")]
    public class CoreController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> GetClientVersion()
        {

            var result = DbSettingItems.Client_PCPosClientVersion;
            if (result == "1.0.0.0")
                return ServiceResult.GetSuccessful("خطای خواندن نسخه پایه");
            else
                return ServiceResult.GetSuccessful(MESSAGE_SUCCESS, result);
        }

    }
}
