/*
 * Charges a stored transaction through a SEP PC-POS terminal and credits the user's wallet when
 * the terminal approves. PaymentAsync loads the transaction, sends the amount to the device at the
 * given IP, logs the call, writes the reply onto the transaction and saves, then adds the amount
 * to the matching wallet in a second save. The payByWeb path does nothing and ends in an
 * unsuccessful result.
 */
using Elrarel.Monitoring;
using Elrarel.Payment.WebProviders.Sep;
using Elrarel.Payment.WebProviders.Sep.Models;

using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;
using Newtonsoft.Json;

using System;
using System.Linq;

using System.Threading.Tasks;


namespace Elrarel.Customize.Drasadex.Services
{
    public class DrasadexPaymentService
    {
        #region Properties

        /// <summary>
        /// Each read builds a new context, so PaymentAsync keeps one in a local to track all its
        /// changes together.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        #endregion

        #region PaymentAsync

        public static async Task<ServiceResult> PaymentAsync(long transactionId, int amount, bool payByWeb, string posIP)
        {
            var db = DbInstance;
            var selectedTransaction = db.Transactions.FirstOrDefault(p => p.TransactionId == transactionId);
            if (selectedTransaction == null)
            {
                return ServiceResult.GetUnSuccessful("تراکنش مورد نظر یافت نشد");
            }

            // The username is only saved at the first SaveChanges, so a POS failure at the early
            // return discards it.
            selectedTransaction.RequestedBy_OfficeUsername = CurrentUser.CurrentUserInfo.UserName;


            if (payByWeb)
            {
            }
            else
            {
                // The transaction id goes to the terminal as the follow-up number.
                var posReply = await SepPcPosService.PayAsync(ip: posIP, amount: amount.ToString(), followupNumber: transactionId);
                if (!posReply.IsSuccessful)
                    return posReply;

                new { transactionId, amount, payByWeb, posIP, posReply }.InsertLog(CurrentUser.CurrentUserInfo.UserName);



                // The cast assumes a successful reply carries a SepTransactionResponseModel.
                var posReplyDetails = (SepTransactionResponseModel)posReply.ReturnValue;
                // A reply counts as a payment only with response code "00"; any other code marks
                // it failed.
                if (posReplyDetails.IsSuccess)
                    selectedTransaction.IsSuccessful = posReplyDetails.Data.ResponseCode == "00";

                if ((posReplyDetails.IsSuccess))
                {
                    selectedTransaction.MaskedPan = posReplyDetails.Data.CardMaskNumber;
                    selectedTransaction.SystemTraceAuditNumbe = posReplyDetails.Data.TraceNumber;
                    selectedTransaction.RetrievalReferenceNumber = posReplyDetails.Data.RRN;
                    selectedTransaction.AcceptorId = posReplyDetails.Data.TerminalID;
                    selectedTransaction.ResponseCode = posReplyDetails.Data.ResponseCode;
                }
                else
                    selectedTransaction.IsSuccessful = false;
                selectedTransaction.Description = "POS";
                selectedTransaction.AcceptorString = JsonConvert.SerializeObject(posReplyDetails, Newtonsoft.Json.Formatting.Indented);
                // This save stores the outcome before the wallet step, so the terminal result is
                // kept even if crediting fails.
                db.SaveChanges();

                if (selectedTransaction.IsSuccessful.HasValue && selectedTransaction.IsSuccessful.Value)
                {
                    //insert into wallet
                    var wallet = db.Wallets.FirstOrDefault(p => p.UserId == selectedTransaction.UserId && p.RequestedByUser == selectedTransaction.RequestedByUser);
                    if (wallet == null)//first time
                    {
                        db.Wallets.Add(new Wallets() { UserId = selectedTransaction.UserId, Balance = selectedTransaction.Amount, CreateDate = System.DateTime.Now, RequestedByUser = selectedTransaction.RequestedByUser });
                    }
                    else
                    {
                        wallet.Balance = wallet.Balance + selectedTransaction.Amount;
                    }

                    db.SaveChanges();
                }

                // IsSuccessful was assigned on both branches above, so Value is set here.
                if (selectedTransaction.IsSuccessful.Value)
                    return ServiceResult.GetSuccessful("پرداخت با موفقیت انجام شد");
                else
                    return ServiceResult.GetUnSuccessful("پرداخت ناموفق بود");
            }

            // Reached only when payByWeb is true.
            return ServiceResult.GetUnSuccessful("خطای نامشخص");
        }

        #endregion
    }
}
