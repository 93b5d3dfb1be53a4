/*
 * Records, verifies, lists and summarises payment transactions through an Entity Framework context
 * that is created fresh on every access. Creating a transaction takes two saves: the first inserts
 * the row so the database assigns its TransactionId, and the second stores the bill serial, bill
 * id and pay id derived from that id. The gateway result is later written back onto the same row
 * by VerifyTransaction. The listing methods build filtered queries over the vwTransactions view.
 * The current user's security group decides which rows TransactionsList may return.
 */
using Elrarel.Models.Payment;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;
using Elrarel.Web.Share.Enums;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using PA.Framework;
using System;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Web.Share.Financial;

namespace Elrarel.Payment.Services
{
    public class TransactionsService
    {
        /// <summary>
        /// Every read builds a new context, so each method keeps the one it got in a local
        /// variable; reading the property again would give a context that does not track the
        /// entities already added.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }
        /// <summary>
        /// Looks up the requesting user by user name and fills a Transactions row from the model
        /// plus the user id, the Shamsi year, month and day, and the current user's office user
        /// name, then saves it twice as described at the top.
        /// </summary>
        public async static Task<ServiceResult> CreateTransactionAsync(TransactionModel param)
        {
            var db = DbInstance;
            var selectedUser = db.Users.FirstOrDefault(p => p.UserName == param.RequestedByUser);
            if (selectedUser == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر مورد نظر یافت نشد");
            }
            // Fields copied from the model can be overwritten below; the GUID, user and
            // registration date always come from this method rather than from the caller.
            var newTransaction = param.MapAndClone<Transactions>();
            newTransaction.TransactionGUID = Guid.NewGuid();
            newTransaction.UserId = selectedUser.UserId;
            newTransaction.RequestedByUser = selectedUser.UserName;
            newTransaction.RegYear = DateTime.Now.ToShamsiYear();
            newTransaction.RegMonth = DateTime.Now.ToShamsiMonth();
            newTransaction.RegDay = DateTime.Now.ToShamsiDay();
            newTransaction.RequestedBy_OfficeUsername = CurrentUser.CurrentUserInfo.OfficeUsername;

            db.Transactions.Add(newTransaction);
            // This first save gives the new row its TransactionId, which the serial, bill id and
            // pay id below are built from.
            db.SaveChanges();
            // Generate BillSerial
            newTransaction.BillSerial = BillGenerator.GnerateBillSerial(newTransaction.TransactionId.ToString("000000"));
            // Generate BillId
            newTransaction.BillId = BillGenerator.GenerateBillId(newTransaction.TransactionId.ToString("000000"));
            // Generate PayId
            newTransaction.PayId = Convert
                .ToInt64(BillGenerator.GeneratePayId(newTransaction.Amount.Value, newTransaction.BillId))
                .ToString("0000000000000");
            // Validation Cheking
            if (newTransaction.BillId.Length != 13 || newTransaction.PayId.Length != 13)
            {
                // By this point the row from the first save is already stored; returning here
                // leaves it without the generated serial, bill id and pay id, because the second
                // save is skipped. The pay id is padded to 13 digits, for example 12345 becomes
                // 0000000012345, so the check fails only when a value is longer than 13
                // characters.
                return ServiceResult.GetUnSuccessful("خطای تولید سریال فیش / شناسه قبض ");
            }
            db.SaveChanges();
            //Update
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, newTransaction);
        }
        /// <summary>
        /// Adds an AccountingCorrection row for the named user that is marked successful at once,
        /// with the caller's description after a fixed prefix. Once the row is saved, the result
        /// comes from UpdateWalletAsync.
        /// </summary>
        public async static Task<ServiceResult> CreateCorrectionTransactionAsync(CorrectionTransactionModel param)
        {
            var db = DbInstance;
            var selectedUser = db.Users.FirstOrDefault(p => p.UserName == param.UserName);
            if (selectedUser == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر مورد نظر یافت نشد");
            }
            var newTransaction = new Transactions
            {
                Amount = param.Amount,
                TransactionTypeId = (int)TransactionTypesEnums.AccountingCorrection,
                IsSuccessful = true,
                TransactionGUID = Guid.NewGuid(),
                CreateDate = DateTime.Now,
                RequestedByUser = selectedUser.UserName,
                UserId = selectedUser.UserId,
                Description = "تراکنش اصلاحی - " + param.Description,
                RequestedBy_OfficeUsername = CurrentUser.CurrentUserInfo.OfficeUsername
            };
            db.Transactions.Add(newTransaction);
            // SaveChanges returns the number of affected rows, so zero means nothing was inserted.
            var changes = db.SaveChanges();
            if (changes > 0)
            {
                return await UpdateWalletAsync(param.UserName);
            }
            else
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_SUCCESS);
            }
        }

        /// <summary>
        /// Calls spTransactionSummery for a date range and returns its raw result. Any exception is
        /// caught and turned into null, so callers must handle a null return.
        /// </summary>
        public static object TransactionsSummery(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // A missing fromDate becomes the current moment, not the start of today, so with
                // both dates missing the range runs from now until the end of today.
                fromDate = fromDate.HasValue ? fromDate : DateTime.Now;
                toDate = toDate.HasValue ? toDate : DateTime.Now;
                toDate = toDate.ToEndTimeOfDate();
                var db = DbInstance;

                var result = db.spTransactionSummery(fromDate, toDate);

                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a query, not yet run, of vwTransactions rows in a date range, limited by the
        /// current user's security group and the optional product type, transaction type and user
        /// name filters. Each row is projected into an anonymous shape.
        /// </summary>
        public static IQueryable TransactionsList(bool? isSuccess, DateTime? fromDate, DateTime? toDate, int? transactionTypeId, int? productTypeId, string userName)
        {
            var db = DbInstance;
            var result = from p in db.vwTransactions select p;

            // With both dates missing the range is all of today. With only toDate given, fromDate
            // becomes today's start. With only fromDate given, toDate becomes the end of today and
            // fromDate is used without being moved to the start of its day.
            if (!fromDate.HasValue)
            {
                fromDate = DateTime.Today.ToStartTimeOfDate();
            }
            if (!toDate.HasValue)
            {
                toDate = DateTime.Today.ToEndTimeOfDate();
            }
            else
            {
                fromDate = fromDate.ToStartTimeOfDate();
                toDate = toDate.ToEndTimeOfDate();
            }
            result = result.Where(X => X.CreateDate >= fromDate && X.CreateDate <= toDate);

            // A security group not listed here makes the method throw, so each new group needs its
            // own case before its users can list transactions.
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case (int)SecurityGroupsEnums.SuperAdmin:
                case (int)SecurityGroupsEnums.UtcIndividual:
                case (int)SecurityGroupsEnums.UtcOrganization:
                case (int)SecurityGroupsEnums.UtcOrganizationMarkazi:
                case (int)SecurityGroupsEnums.PublicAccess:
                {
                    if (isSuccess.HasValue)
                    {
                        result = result.Where(x => x.IsSuccessful == isSuccess);
                    }
                    else
                    {
                        // Privileged groups see only successful rows unless isSuccess is given,
                        // and then they see rows matching it exactly, which may be the failed
                        // ones.
                        result = result.Where(x => x.IsSuccessful == true);
                    }
                    if (!userName.IsNullOrEmptyOrWhiteSpace())
                    {
                        result = result.Where(p => p.RequestedByUser == userName);
                    }
                    break;
                }
                case (int)SecurityGroupsEnums.Individual:
                case (int)SecurityGroupsEnums.Organization:
                {
                    // Individual and organization users see only their own successful rows, and
                    // the userName and isSuccess arguments are ignored for them.
                    result = result.Where(p => p.RequestedByUser == CurrentUser.CurrentUserInfo.UserName);
                    result = result.Where(x => x.IsSuccessful == true);
                    break;
                }
                default:
                {
                    throw new Exception("دسترسی برای این گروه کاربران تعریف نشده است");
                }
            }

            // Comparing a null int? with 0 gives false, so a null or non-positive id skips the
            // filter.
            if (productTypeId > 0)
            {
                result = result.Where(X => X.ProductTypeId == productTypeId);
            }
            if (transactionTypeId > 0)
            {
                result = result.Where(X => X.TransactionTypeId == transactionTypeId);
            }

            // The amount is split by sign, for example 500 gives AmountPlus 500 and AmountMinus 0,
            // while -200 gives 0 and -200. TransactionCode repeats TransactionId.
            return result.Select(x => new
            {
                TransactionId = x.TransactionId,
                AmountPlus = x.Amount > 0 ? x.Amount : 0,
                AmountMinus = x.Amount < 0 ? x.Amount : 0,
                IsSuccessful = x.IsSuccessful,
                TransactionSourceTitle = x.TransactionSourceTitle,
                Description = x.Description,
                CreateDate = x.CreateDate,
                FullName = x.FullName,
                NationalCodeId = x.NationalCodeId,
                RequestedByUser = x.RequestedByUser,
                RetrievalReferenceNumber = x.RetrievalReferenceNumber,
                TransactionCode = x.TransactionId
            }).SetFullDate(x => x.CreateDate);
        }
        /// <summary>
        /// Builds a query over successful rows with a positive amount. Each date bound is applied
        /// only when given, and toDate is moved to the end of its day, so a range of one date
        /// covers that whole day.
        /// </summary>
        public static IQueryable IncomeList(DateTime? fromDate, DateTime? toDate)
        {
            var db = DbInstance;
            var result = db.vwTransactions.Where(p => p.Amount > 0 && p.IsSuccessful == true).AsQueryable();


            if (fromDate.HasValue)
            {
                result = result.Where(X => X.CreateDate >= fromDate);

            }
            if (toDate.HasValue)
            {
                toDate = toDate.ToEndTimeOfDate();
                result = result.Where(X => X.CreateDate <= toDate);
            }

            return result.Select(x => new
            {
                TransactionId = x.TransactionId,
                PlusAmount = x.Amount,
                IsSuccessful = x.IsSuccessful,
                TransactionSourceTitle = x.TransactionSourceTitle,
                CreateDate = x.CreateDate,
                FullName = x.FullName,
                NationalCodeId = x.NationalCodeId,
                RequestedByUser = x.RequestedByUser,
                RetrievalReferenceNumber = x.RetrievalReferenceNumber,
                TransactionCode = x.TransactionId,
                AcceptorId = x.AcceptorId
            });
        }


        /// <summary>
        /// Records a Saved, online-purchase transaction for the current user with the given amount.
        /// It then adds the serial, bill id and pay id in a second save, the same way
        /// CreateTransactionAsync does.
        /// </summary>
        public async static Task<ServiceResult> SaveTransaction(int amount)
        {
            var db = DbInstance;
            var newTransaction = new Transactions
            {
                Amount = amount,
                UserId = CurrentUser.CurrentUserInfo.UserId,
                RequestedByUser = CurrentUser.CurrentUserInfo.UserName,
                CreateDate = DateTime.Now,
                TransactionStatusId = (int)TransactionStatusesEnums.Saved,
                TransactionTypeId = (int)TransactionTypesEnums.Accprding,
                RequestedBy_OfficeUsername = CurrentUser.CurrentUserInfo.OfficeUsername,
                RegYear = DateTime.Now.ToShamsiYear(),
                RegMonth = DateTime.Now.ToShamsiMonth(),
                RegDay = DateTime.Now.ToShamsiDay(),
                TransactionSourceTypeId = (int)TransactionSourceTypesEnums.OnlinePurchases,
                TransactionGUID = Guid.NewGuid(),
                Description = "درگاه اینترنتی"
            }; 

            newTransaction = db.Transactions.Add(newTransaction);
            try
            {
                // Convert.ToBoolean on the affected row count is true for any nonzero count, so
                // the generated numbers are produced only once the insert has given the row its
                // id.
                if (Convert.ToBoolean((db.SaveChanges())))
                {
                    // The id is zero-padded to at least six digits, for example 42 becomes 000042.
                    // Ids of seven or more digits pass through unchanged.
                    var fishNum = BillGenerator.GnerateBillSerial(newTransaction.TransactionId.ToString("000000"));
                    var billId = BillGenerator.GenerateBillId(newTransaction.TransactionId.ToString("000000"));
                    var payId = Convert.ToInt64(BillGenerator.GeneratePayId(amount, billId)).ToString("0000000000000");
                    newTransaction.BillId = billId;
                    newTransaction.PayId = payId;
                    newTransaction.BillSerial = fishNum;
                    newTransaction.InsertLog("");
                    db.SaveChanges();
                    return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد", newTransaction);
                }
                else
                {
                    newTransaction.InsertLog("");
                    return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد");
                }
            }
            catch (Exception ex)
            {
                // A failure in either save is logged and reported as a failed save. A row from a
                // successful first save remains stored.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد");
            }
        }
        /// <summary>
        /// Loads the stored transaction that has the same TransactionId and copies the gateway
        /// response fields onto it. It then sets IsSuccessful and the status from statusId and
        /// saves.
        /// </summary>
        public static ServiceResult VerifyTransaction(Transactions transaction, TransactionStatusesEnums statusId)
        {
            var db = DbInstance;
            var selectedTransaction = db.Transactions.Where(x => x.TransactionId == transaction.TransactionId).FirstOrDefault();
            if (selectedTransaction == null)
            {
                return ServiceResult.GetUnSuccessful("تراکنش یافت نشد");
            }
            try
            {
                selectedTransaction.AcceptorId = transaction.AcceptorId;
                selectedTransaction.Amount = transaction.Amount;
                selectedTransaction.MaskedPan = transaction.MaskedPan;
                selectedTransaction.PaymentId = transaction.PaymentId;
                selectedTransaction.RequestId = transaction.RequestId;
                selectedTransaction.ResponseCode = transaction.ResponseCode;
                selectedTransaction.RetrievalReferenceNumber = transaction.RetrievalReferenceNumber;
                selectedTransaction.SystemTraceAuditNumbe = transaction.SystemTraceAuditNumbe;
                selectedTransaction.Token = transaction.Token;
                selectedTransaction.TransactionId = transaction.TransactionId;
                // The whole incoming object is kept as JSON with backslashes removed. This
                // includes fields that are not copied into their own columns.
                selectedTransaction.AcceptorString = Newtonsoft.Json.JsonConvert.SerializeObject(transaction).Replace("\\", "");

                // SuccessfulAccepted is the only status that marks the row successful. Every other
                // status, including intermediate ones, sets IsSuccessful to false.
                if (statusId == TransactionStatusesEnums.SuccessfulAccepted)
                {
                    selectedTransaction.IsSuccessful = true;
                }
                else
                {
                    selectedTransaction.IsSuccessful = false;
                }
                selectedTransaction.TransactionStatusId = (int)statusId;
                // Marking the entry Modified makes Entity Framework write every column of the row,
                // not only the ones changed above.
                db.Entry(selectedTransaction).State = System.Data.Entity.EntityState.Modified;
                if (Convert.ToBoolean(db.SaveChanges()))
                {
                    return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد");
                }
                return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد");
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد");
            }
        }

        string retAcceptor(string acc)
        {
            // Expects acc to be JSON for a PosTransactions object and joins its SerialNo and
            // TerminalId with a hyphen.
            var pTr = Newtonsoft.Json.JsonConvert.DeserializeObject<PosTransactions>(acc);
            return pTr.SerialNo + "-" + pTr.TerminalId;
        }
        public async static Task<ServiceResult> TransferUserToUserAsync(string requestByUserName, string fromUserName, string toUserName, int amount)
        {
            try
            {
                var db = DbInstance;
                // The transfer itself, including any balance rules, happens inside
                // BillingTransferMoneyUserToUser. An exception it raises is returned to the caller
                // as a failed result carrying the exception's message.
                db.BillingTransferMoneyUserToUser(fromUserName, toUserName, requestByUserName, amount);
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }


        /// <summary>
        /// Performs no database work. It returns a successful result whose message is the success
        /// constant followed by the user name, and CreateCorrectionTransactionAsync passes that
        /// result through unchanged.
        /// </summary>
        public async static Task<ServiceResult> UpdateWalletAsync(string userName)
        {
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS + " UpdateWalletAsync - " + userName);
        }

        /// <summary>
        /// Like UpdateWalletAsync, it only returns a successful result whose message ends with the
        /// transaction id, and it leaves the stored status as it is.
        /// </summary>
        public async static Task<ServiceResult> UpdateTransactionStatusAsync(long transactionId)
        {
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS + " UpdateTransactionStatusAsync - " + transactionId.ToString());
        }

    }
}
