/*
 * Exposes one authorized endpoint through which PC POS clients post a PosTransactions record,
 * which is handed unchanged to TransactionService for saving.
 */
using System;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Elrarel.Share;
using Elrarel.Web.PcPos.Services;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using static Elrarel.Web.Share.Const;
using Elrarel.Utcms.Services;
using Elrarel.Utcms.Models;
using System.Threading.Tasks;
using Elrarel.Web.Users.Models;
using Elrarel.Share.Extensions;
using static Elrarel.Web.Share.SystemSettings;
using Elrarel.Web.DAL;

namespace Elrarel.Web.PcPos.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class PcPosTransactionController : ApiController
    {

        [HttpPost]
        public async Task<ServiceResult> SaveTransaction(PosTransactions item)
        {
            return await TransactionService.SaveTransactionAsync(item);
        }
    }
}
