/*
 * Records bank-receipt deposits entered by an office user, lists those offline deposits and
 * deletes transactions by id. PayByBankReceiptAsync first saves a deposit transaction marked as
 * failed, then stores the uploaded receipt image as an attachment keyed by the new transaction id.
 * It then credits the user's wallet through WalletService, and only after that marks the
 * transaction successful. Each method gets its own context from DbInstance, so no database state
 * is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Elrarel.FileManager.Services;
using Elrarel.Models.Payment;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;

namespace Elrarel.Payment.Services
{
    public class BankReceiptService
    {

        /// <summary>
        /// Builds a new context on every read, so each method keeps the one it got in a local to
        /// work within a single unit of work.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task<ServiceResult> PayByBankReceiptAsync(BankReceiptModel paymentParam)
        {
            // One context serves the whole flow, so the later status change applies to the same
            // tracked transaction entity.
            ElrarelEntities db = DbInstance;
            Users selectedUser = db.Users.FirstOrDefault(p => p.UserName == paymentParam.UserName);
            // The row starts as Failed and not successful and is saved before anything else so
            // that its generated TransactionId exists for the attachment's FnId; if a later step
            // does not succeed, the row stays Failed.
            var newTraction = new Transactions
            {
                Amount = paymentParam.Amount,
                TransactionGUID = Guid.NewGuid(),
                TransactionTypeId = (int)TransactionTypes.Deposit,
                CreateDate = DateTime.Now,
                TransactionStatusId = (int)TransactionStatuses.Failed,
                IsSuccessful = false,
                UserId = selectedUser.UserId,
                RequestedByUser = selectedUser.UserName,
                RegYear = DateTime.Now.ToShamsiYear(),
                RegMonth = DateTime.Now.ToShamsiMonth(),
                RegDay = DateTime.Now.ToShamsiDay(),
                RequestedBy_OfficeUsername = CurrentUser.CurrentUserInfo.UserName,
                IsOffline = true,
                Description = "ثبت فیش بانکی",
                RetrievalReferenceNumber = paymentParam.ReceiptNumber,
                TransactionSourceTypeId = (int)TransactionSourceTypes.BankReceipt
            };

            var currentTransaction = db.Transactions.Add(newTraction);
            db.SaveChanges();

            var fileStream = paymentParam.ReceiptImage.InputStream;
            var fileExtension = System.IO.Path.GetExtension(paymentParam.ReceiptImage.FileName);
            byte[] fileData;
            // Reads exactly ContentLength bytes from the upload stream; disposing the reader also
            // closes that stream.
            using (System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(fileStream))
            {
                fileData = binaryReader.ReadBytes(paymentParam.ReceiptImage.ContentLength);
            }

            // FnId links the attachment back to the transaction just saved, which is how
            // GetAllReceipt later finds it.
            var fileResult = FileAttachmentService.Save(new FileAttachments
            {
                FnId = currentTransaction.TransactionId.ToInt32(),
                FileAttachmentTypeId = (int)FileAttachmentTypes.ReceiptImage,
                CreateDateTime = DateTime.Now,
                FileContent = fileData,
                Extension = fileExtension,
                RequestByUserName = CurrentUser.CurrentUserInfo.UserName,
                RegYear = DateTime.Now.ToShamsiYear(),
                RegMonth = DateTime.Now.ToShamsiMonth(),
                RegDay = DateTime.Now.ToShamsiDay()
            });

            // The wallet is credited only when the attachment was stored; otherwise the
            // unsuccessful fileResult is returned and the transaction keeps its Failed status.
            if (fileResult.IsSuccessful)
            {
                var transactionResult = await WalletService.IncreaseWalletAsync(new TransactionModel
                {
                    Amount = paymentParam.Amount,
                    TransactionTypeId = (int)TransactionTypes.Deposit,
                    TransactionStatusId = (int)TransactionStatuses.Successful,
                    RequestedByUser = selectedUser.UserName,
                    UserId = selectedUser.UserId,
                    RequestedBy_OfficeUsername = CurrentUser.CurrentUserInfo.UserName
                }, false);

                // On a failed credit the attachment is already saved and the transaction stays
                // Failed, but the caller only sees this message.
                if (!transactionResult.IsSuccessful)
                {
                    return ServiceResult.GetUnSuccessful("افزایش کیف پول انجام نشد");
                }

                // Changing the tracked entity and saving on the same context turns the Failed row
                // into a successful one only after the wallet credit went through.
                currentTransaction.TransactionStatusId = (int)TransactionStatuses.Successful;

                currentTransaction.IsSuccessful = true;

                db.SaveChanges();
            }

            // On the full success path the caller receives the attachment result, not the wallet
            // result.
            return fileResult;
        }

        public static IQueryable GetAllReceipt()
        {
            ElrarelEntities db = DbInstance;
            // The result is a deferred query over an anonymous projection; nothing runs until the
            // caller enumerates it, and each row carries its own nested attachment query filtered
            // by FnId and type id 151.
            return (from x in db.Transactions.Where(x => x.IsOffline == true)
                    select new
                    {
                        x.TransactionId,
                        x.RequestedByUser,
                        x.RetrievalReferenceNumber,
                        x.CreateDate,
                        x.Amount,
                        x.RequestedBy_OfficeUsername,
                        ReceiptImage = db.FileAttachments.Where(f => f.FnId == x.TransactionId && f.FileAttachmentTypeId == 151)
                    }).AsQueryable();
        }

        public static ServiceResult Delete(int transactionId)
        {
            ElrarelEntities db = DbInstance;
            var transaction = db.Transactions.Where(x => x.TransactionId == transactionId).FirstOrDefault();
            // A missing id returns an unsuccessful result without changing the database.
            if (transaction is null)
            {

                return ServiceResult.GetUnSuccessful("تراکنش یافت نشد");
            }

            try
            {
                db.Transactions.Remove(transaction);
                // Only the transaction row is removed here; a zero change count and any exception
                // from saving both give an unsuccessful result, the latter with the exception
                // attached.
                if (db.SaveChanges() > 0)
                {
                    return ServiceResult.GetSuccessful("تراکنش با موفقیت حذف شد");

                }
                else
                {
                    return ServiceResult.GetUnSuccessful("تراکنش حذف نشد");
                }
            }
            catch (Exception ex)
            {

                return ServiceResult.GetUnSuccessful("تراکنش حذف نشد", ex);
            }
        }
    }
}
