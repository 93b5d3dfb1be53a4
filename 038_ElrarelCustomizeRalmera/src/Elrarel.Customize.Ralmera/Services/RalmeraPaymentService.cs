/*
 * Runs one card-reader payment for an existing transaction and records the outcome. The
 * transaction row is loaded, and the purchase command runs on a pool thread under a process-wide
 * lock. The request and reply are logged and the reply's fields are written back to the row. A
 * successful payment is then added to the matching wallet. The transaction outcome is saved first
 * and the wallet change in a second save.
 */
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;
using WebServiceWelranixPcPos;

namespace Elrarel.Customize.Ralmera.Services
{
    /// <summary>
    /// پرداخت با کارتخوان (PC-POS) دفتر: فرمان خرید با PosCommander (بخش 037) به کارتخوان در نشانی clientIp
    /// (Users.PosIP) فرستاده می شود و مبلغ پرداخت موفق به کیف پول کاربر افزوده می شود
    /// </summary>
    public class RalmeraPaymentService
    {
        #region Properties

        /// <summary>
        /// PaymentAsync reads this once, so the transaction and wallet changes share one tracked
        /// context.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// Passed to InitSocket as the reader connection timeout.
        /// </summary>
        private const int PosTimeOutSeconds = 120;

        /// <summary>
        /// PosCommander نشانی کارتخوان را در فیلد ایستا نگه می دارد؛ پس هر بار یک فرمان فرستاده می شود
        /// </summary>
        private static readonly object PosLock = new object();

        #endregion

        #region PaymentAsync

        /// <summary>
        /// amount is what the reader charges, but the wallet is credited with the stored
        /// Transactions.Amount; isTest is only written to the log.
        /// </summary>
        public static async Task<ServiceResult> PaymentAsync(long transactionId, int amount, bool isTest, string clientIp)
        {
            var db = DbInstance;
            var selectedTransaction = db.Transactions.FirstOrDefault(p => p.TransactionId == transactionId);
            if (selectedTransaction == null)
            {
                return ServiceResult.GetUnSuccessful("تراکنش مورد نظر یافت نشد");
            }

            // This change is only stored if a reply arrives, because the null-reply path returns
            // before any save.
            selectedTransaction.RequestedBy_OfficeUsername = CurrentUser.CurrentUserInfo.UserName;

            // Task.Run keeps the blocking socket call, and any wait for the lock, off the caller's
            // thread.
            var posReply = await Task.Run(() => purchase(clientIp, amount, transactionId));

            // Logged before the null check, so failed connections are recorded too.
            new { transactionId, amount, isTest, clientIp, posReply }.InsertLog(CurrentUser.CurrentUserInfo.UserName);

            if (posReply == null)
            {
                return ServiceResult.GetUnSuccessful("ارتباط با کارتخوان برقرار نشد");
            }

            // All three conditions are needed: Success, a TransactionInfo, and response code "00".
            // A successful reply carrying any other code is stored as failed.
            selectedTransaction.IsSuccessful = posReply.Success && posReply.TransactionInfo != null && posReply.TransactionInfo.ResponseCode == "00";
            if (posReply.TransactionInfo != null)
            {
                selectedTransaction.MaskedPan = posReply.TransactionInfo.PAN;
                selectedTransaction.SystemTraceAuditNumbe = posReply.TransactionInfo.Stan;
                selectedTransaction.RetrievalReferenceNumber = posReply.TransactionInfo.RRN;
                selectedTransaction.ResponseCode = posReply.TransactionInfo.ResponseCode;
            }
            // Null when the reply has no PosInformation.
            selectedTransaction.AcceptorId = posReply.PosInformation?.TerminalId;
            selectedTransaction.Description = "POS";
            // The whole reply is kept as indented JSON beside the extracted fields.
            selectedTransaction.AcceptorString = JsonConvert.SerializeObject(posReply, Formatting.Indented);
            db.SaveChanges();

            // IsSuccessful was just set to a non-null bool, so Value cannot throw here.
            if (selectedTransaction.IsSuccessful.Value)
            {
                //insert into wallet
                var wallet = db.Wallets.FirstOrDefault(p => p.UserId == selectedTransaction.UserId && p.RequestedByUser == selectedTransaction.RequestedByUser);
                // The wallet is keyed by the UserId and RequestedByUser pair. The first success
                // creates it with the payment as balance; later ones add to it, so 50000 plus
                // 20000 gives 70000.
                if (wallet == null)//first time
                {
                    db.Wallets.Add(new Wallets() { UserId = selectedTransaction.UserId, Balance = selectedTransaction.Amount, CreateDate = DateTime.Now, RequestedByUser = selectedTransaction.RequestedByUser });
                }
                else
                {
                    wallet.Balance = wallet.Balance + selectedTransaction.Amount;
                }

                db.SaveChanges();
                return ServiceResult.GetSuccessful("پرداخت با موفقیت انجام شد");
            }

            return ServiceResult.GetUnSuccessful("پرداخت ناموفق بود");
        }

        /// <summary>
        /// Returns null when the socket cannot open within the timeout, otherwise the reader's
        /// reply. The ids are sent as decimal strings, so transaction 42 becomes "42".
        /// </summary>
        private static Response purchase(string posIp, int amount, long transactionId)
        {
            // The lock is held through connect and purchase, so payments to different readers also
            // wait for each other.
            lock (PosLock)
            {
                var posCommander = new PosCommander();
                if (!posCommander.InitSocket(posIp, PosTimeOutSeconds))
                    return null;
                return posCommander.Purchase(transactionId.ToString(), amount.ToString(), true, "", "", "");
            }
        }

        #endregion
    }
}
