/*
 * Exposes payment transaction operations as Web API endpoints, and each action passes its
 * arguments straight to the static TransactionsService and returns its result. The list actions
 * return IQueryable, so the query is built in the service and shaped further by the request, while
 * write actions return a ServiceResult from an awaited async service call.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Models.Payment;
using Elrarel.Payment.Services;
using Elrarel.Share;
using Elrarel.Web.Share.Attributes;
using PA.Framework;

namespace Elrarel.Payment.Controllers
{
    /// <summary>
    /// The class-level attribute requires an authenticated caller on every action; method-level
    /// role lists narrow that further.
    /// </summary>
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class TransactionsController : ApiController
    {
        [HttpGet]
        [PaQueryable]
        [Authorize]
        public IQueryable TransactionsList(bool? isSuccess, DateTime? fromDate, DateTime? toDate, int? transactionTypeId, int? productTypeId,
            string userName = null)
        {
            return TransactionsService.TransactionsList(isSuccess, fromDate, toDate, transactionTypeId, productTypeId, userName);
        }

        [HttpGet]
        [PaQueryable]
        [Authorize(Roles = "1,2,5")]
        public IQueryable IncomeList(DateTime? fromDate, DateTime? toDate)
        {
            // Missing bounds default to today's local date at midnight, so a call with neither
            // date asks the service for one day, for example from 2 March 00:00 to 2 March 00:00.
            if (fromDate == null) fromDate = DateTime.Now.Date;
            if (toDate == null) toDate = DateTime.Now.Date;
            return TransactionsService.IncomeList(fromDate, toDate);
        }

        [HttpGet]
        [Authorize(Roles = "1,2,5")]
        public IQueryable IncomeListPrint(DateTime? fromDate, DateTime? toDate)
        {
            // Unlike IncomeList, null dates reach the service unchanged and no query shaping
            // attribute is applied.
            return TransactionsService.IncomeList(fromDate, toDate);
        }

        [HttpGet]
        [Authorize(Roles = "1,2")]
        public object TransactionsSummery(DateTime? fromDate, DateTime? toDate)
        {
            return TransactionsService.TransactionsSummery(fromDate, toDate);
        }

        [HttpPost]
        [Authorize(Roles = "1,2")]
        public async Task<ServiceResult> CreateCorrectionTransaction([FromBody]CorrectionTransactionModel param)
        {
            return await TransactionsService.CreateCorrectionTransactionAsync(param);
        }

        [HttpPost]
        [Authorize(Roles = "1,2")]
        public async Task<ServiceResult> UpdateWallet([FromBody]string userName)
        {
            return await TransactionsService.UpdateWalletAsync(userName);
        }

        [HttpPost]
        public async Task<ServiceResult> UpdateTransactionStatus([FromBody]long transactionId)
        {
            return await TransactionsService.UpdateTransactionStatusAsync(transactionId);
        }

        [HttpPost]
        public async Task<ServiceResult> TransferUserToUser(string requestByUserName, string fromUserName,
            string toUserName, int amount)
        {
            return await TransactionsService.TransferUserToUserAsync(requestByUserName, fromUserName, toUserName,
                amount);
        }
    }
}
