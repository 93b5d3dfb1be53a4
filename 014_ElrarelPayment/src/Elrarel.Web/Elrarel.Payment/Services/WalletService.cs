/*
 * Keeps per-user wallet balances and refunds licence fees through the ElrarelEntities Entity
 * Framework context. Each public method first switches on SystemSettings.Customize: the Fennodex
 * setting goes to Fennodex-specific services, and every other setting runs the shared database
 * path. A charge lowers Wallets.Balance and records a Transactions row of type 1 with a negative
 * amount. A refund finds the type-1 charge rows whose FnId is the licence id, adds mirrored
 * positive rows of type 4, clears the licence's IsPaid flag and credits the wallet. The shared
 * path opens a fresh context per call, and charges and refunds commit their database transaction
 * only when each SaveChanges reports at least one row.
 */
using Elrarel.Customize.Evnemex.Services;
using Elrarel.Customize.Fennodex.Services;
using Elrarel.Models.Payment;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Share.Security;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Payment.Services
{
    /// <summary>
    /// Stateless static service: callers pass user names, transaction models or licence ids, and
    /// every outcome comes back as a ServiceResult instead of an exception.
    /// </summary>
    public class WalletService
    {
        /// <summary>
        /// Each read of this property constructs a new context, so every method reads it once into
        /// a local and runs all its queries and saves against that one instance; reading it again
        /// would give a context that tracks none of the loaded entities.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }
        /// <summary>
        /// Returns the stored balance as the result data. A user with no wallet row, or a wallet
        /// whose Balance is null, gets a successful result with 0; only an unknown user name is a
        /// failure.
        /// </summary>
        public static async Task<ServiceResult> BalanceAsync(string userName)
        {
            switch (SystemSettings.Customize)
            {
                case Web.Share.Enums.CustomizeEnums.Fennodex:
                    return await FennodexWalletService.BalanceAsync(userName);
                case Web.Share.Enums.CustomizeEnums.Evnemex:
                case Web.Share.Enums.CustomizeEnums.Zenritor:
                case Web.Share.Enums.CustomizeEnums.Ralmera:
                case Web.Share.Enums.CustomizeEnums.Drasadex:
                case Web.Share.Enums.CustomizeEnums.Monitoring:
                default:
                    // Both reads use AsNoTracking because nothing here is saved.
                    var db = DbInstance;
                    var selectedUser = db.Users.AsNoTracking().FirstOrDefault(p => p.UserName == userName);

                    if (selectedUser == null)
                    {
                        return ServiceResult.GetUnSuccessful("کاربر مورد نظر یافت نشد");
                    }
                    // The wallet must match both the user name and the user id found above, the
                    // same pair decreaseElrarelWallet uses, so both methods read the same row.
                    var wallet = db.Wallets.AsNoTracking().FirstOrDefault(p => p.RequestedByUser == userName && p.UserId == selectedUser.UserId);
                    long balance = 0;
                    if (wallet != null && wallet.Balance.HasValue)
                        balance = wallet.Balance.Value;
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, balance);
            }
        }
        /// <summary>
        /// Charges a wallet. The Fennodex setting delegates with the same arguments; every defined
        /// setting runs decreaseElrarelWallet. A Customize value outside the enum falls through to
        /// the failure at the end.
        /// </summary>
        public static async Task<ServiceResult> DecreaseWalletAsync(TransactionModel param, bool ByService = false)
        {
            switch (SystemSettings.Customize)
            {
                case Web.Share.Enums.CustomizeEnums.Fennodex:
                    return await FennodexWalletService.DecreaseWallet(param, ByService);
                case Web.Share.Enums.CustomizeEnums.Evnemex:
                case Web.Share.Enums.CustomizeEnums.Zenritor:
                case Web.Share.Enums.CustomizeEnums.Ralmera:
                case Web.Share.Enums.CustomizeEnums.Drasadex:
                case Web.Share.Enums.CustomizeEnums.Monitoring:
                default:
                    // The listed cases and default share this body, so this check is what
                    // separates a defined setting from an undefined numeric value; for the latter
                    // the break leads to the failure after the switch.
                    if (Enum.IsDefined(typeof(Web.Share.Enums.CustomizeEnums), SystemSettings.Customize))
                        return await decreaseElrarelWallet(param, ByService);
                    break;
            }
            return ServiceResult.GetUnSuccessful("شهر جاری تعریف نشده است");
        }
        /// <summary>
        /// Shared charge path. It validates the user and product, makes sure a wallet row exists,
        /// rejects the charge when the balance is short, then lowers the balance and inserts a
        /// type-1 transaction inside one database transaction. On success the new TransactionId is
        /// the result data, which refund methods later match through FnId.
        /// </summary>
        private static async Task<ServiceResult> decreaseElrarelWallet(TransactionModel param, bool byService = false)
        {
            var db = new ElrarelEntities();

            // Signed input is normalised, so amounts of 5000 and -5000 both charge 5000; a null
            // Amount makes .Value throw before any database work.
            param.Amount = Math.Abs(param.Amount.Value);

            var localUser = db.Users.AsNoTracking().FirstOrDefault(x => x.UserName == param.RequestedByUser);
            if (localUser == null)
                return ServiceResult.GetUnSuccessful("کاربر مورد نظر یافت نشد");

            // Loaded with tracking because its Balance is changed and saved later in this method.
            var wallet = db.Wallets.FirstOrDefault(x => x.RequestedByUser == localUser.UserName && x.UserId == localUser.UserId);

            var product = db.Products.AsNoTracking().FirstOrDefault(x => x.ProductId == param.ProductId);
            if (product == null)
            {
                return ServiceResult.GetUnSuccessful("خدمت/محصول مورد نظر یافت نشد");
            }

            // A user without a wallet gets a zero-balance row that is saved at once, outside the
            // later transaction, so the row stays even when the charge is then refused. With
            // Balance 0 any positive amount fails the check below; an amount of 0 passes and
            // records a zero charge.
            if (wallet == null)
            {
                wallet = new Wallets()
                {
                    UserId = localUser.UserId,
                    Balance = 0,
                    CreateDate = DateTime.Now,
                    RequestedByUser = localUser.UserName,
                    RegYear = DateTime.Now.ToShamsiYear(),
                    RegMonth = DateTime.Now.ToShamsiMonth(),
                    RegDay = DateTime.Now.ToShamsiDay(),
                    Debt = 0
                };
                db.Wallets.Add(wallet);
                db.SaveChanges();
            }
            else
            {
                // Re-reads the row from the database so the balance check and subtraction start
                // from the stored value rather than the one first loaded by this context.
                db.Entry(wallet).Reload();
            }
            if (!wallet.Balance.HasValue)
            {
                wallet.Balance = 0;
            }

            // Example: Balance 12000 and Amount 15000 returns the insufficient-balance failure
            // with nothing written; Amount 12000 passes and leaves 0.
            if (wallet.Balance < param.Amount)
            {
                return ServiceResult.GetUnSuccessful("موجودی کیف پول کافی نمی باشد");
            }
            // The balance update and the transaction row are saved separately, so both run in one
            // database transaction to keep the wallet and its ledger in step.
            using (var transaction = db.Database.BeginTransaction())
            {
                try
                {
                    wallet.Balance = wallet.Balance - param.Amount;
                    // Marking the entry Modified makes SaveChanges issue an update for the row, so
                    // s2 reflects whether the wallet row was written.
                    db.Entry(wallet).State = EntityState.Modified;
                    var s2 = db.SaveChanges();
                    if (s2 > 0)
                    {
                        var newTransaction = new Transactions();

                        // Stored as a negative amount; refund methods take Math.Abs of it to get
                        // the sum to return.
                        newTransaction.Amount = -param.Amount;
                        // Type 1 and status 2 are the values RefundVehicleLicAsync filters on, and
                        // type 1 is the value every refund method searches for; changing them
                        // hides these charges from refunds.
                        newTransaction.TransactionTypeId = 1;
                        newTransaction.ProductId = product.ProductId;
                        newTransaction.ProductTypeId = product.ProductTypeId;
                        newTransaction.ProductCount = param.ProductCount;
                        newTransaction.TransactionStatusId = 2;
                        newTransaction.IsSuccessful = true;
                        newTransaction.CreateDate = DateTime.Now;
                        newTransaction.RegYear = DateTime.Now.ToShamsiYear();
                        newTransaction.RegMonth = DateTime.Now.ToShamsiMonth();
                        newTransaction.RegDay = DateTime.Now.ToShamsiDay();
                        newTransaction.RequestedByUser = param.RequestedByUser;
                        newTransaction.UserId = localUser.UserId;
                        newTransaction.Description = product.Title;
                        // Calls flagged byService record the fixed name "Service" instead of the
                        // office user name sent in the model.
                        newTransaction.RequestedBy_OfficeUsername = byService ? "Service" : param.RequestedBy_OfficeUsername;
                        // FnId is the key refund methods use to find this charge again from a
                        // licence id.
                        newTransaction.FnId = param.FnId;
                        newTransaction.MoreDetails = param.MoreDetails;
                        newTransaction.TransactionGUID = Guid.NewGuid();

                        db.Transactions.Add(newTransaction);
                        var s1 = db.SaveChanges();
                        if (s1 > 0)
                        {
                            // Committed only after both saves reported rows. The codes 100
                            // (transaction insert wrote nothing) and 101 (wallet update wrote
                            // nothing) return without Commit, leaving the transaction uncommitted
                            // when the using block disposes it.
                            transaction.Commit();
                            // TransactionId holds the value the database generated, which Entity
                            // Framework copies back onto the entity during SaveChanges.
                            return ServiceResult.GetSuccessful("کسر از حساب با موفقیت انجام شد", newTransaction.TransactionId);
                        }
                        return ServiceResult.GetUnSuccessful("عملیات با خطا مواجه شد لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید", 100);
                    }
                    return ServiceResult.GetUnSuccessful("عملیات با خطا مواجه شد لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید", 101);
                }
                catch (Exception ex)
                {
                    // The exception is logged and rolled back, and its message is returned as the
                    // result data instead of being rethrown.
                    ex.ElmahLog();
                    transaction.Rollback();
                    return ServiceResult.GetUnSuccessful("عملیات با خطا مواجه شد لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید", ex.Message);
                }
            }
        }
        /// <summary>
        /// Credits a wallet on the shared path. The Fennodex setting gets a failure result here
        /// instead of a delegated call, and an undefined Customize value fails after the switch, as
        /// in DecreaseWalletAsync.
        /// </summary>
        public static async Task<ServiceResult> IncreaseWalletAsync(TransactionModel param, bool ByService = false)
        {
            switch (SystemSettings.Customize)
            {
                case Web.Share.Enums.CustomizeEnums.Fennodex:
                    return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است");
                case Web.Share.Enums.CustomizeEnums.Evnemex:
                case Web.Share.Enums.CustomizeEnums.Zenritor:
                case Web.Share.Enums.CustomizeEnums.Ralmera:
                case Web.Share.Enums.CustomizeEnums.Drasadex:
                case Web.Share.Enums.CustomizeEnums.Monitoring:
                default:
                    if (Enum.IsDefined(typeof(Web.Share.Enums.CustomizeEnums), SystemSettings.Customize))
                        return await increaseElrarelWalletAsync(param, ByService);
                    break;
            }

            return ServiceResult.GetUnSuccessful("شهر جاری تعریف نشده است");

        }
        /// <summary>
        /// Adds the absolute amount to the user's wallet, or creates the wallet with that amount as
        /// its opening balance, in a single SaveChanges with no explicit transaction and no ledger
        /// row.
        /// </summary>
        private static async Task<ServiceResult> increaseElrarelWalletAsync(TransactionModel param, bool ByService = false)
        {
            var db = DbInstance;

            param.Amount = Math.Abs(param.Amount.Value);

            // Unlike the charge path, the wallet is found by user name alone, and the id for a new
            // wallet comes from param.UserId rather than from a Users lookup.
            var wallet = db.Wallets.FirstOrDefault(x => x.RequestedByUser == param.RequestedByUser);
            if (wallet == null)
            {

                wallet = new Wallets();

                wallet.UserId = param.UserId;
                wallet.RequestedByUser = param.RequestedByUser;
                wallet.CreateDate = DateTime.Now;
                // Example: a first credit of 3000 creates a wallet with Balance 3000.
                wallet.Balance = Convert.ToInt64(param.Amount);
                wallet.RegYear = DateTime.Now.ToShamsiYear();
                wallet.RegMonth = DateTime.Now.ToShamsiMonth();
                wallet.RegDay = DateTime.Now.ToShamsiDay();

                db.Wallets.Add(wallet);
            }
            else
            {
                // A null balance counts as 0, so a credit of 3000 on it gives 3000; Balance 12000
                // plus 3000 gives 15000.
                if (!wallet.Balance.HasValue)
                {
                    wallet.Balance = 0;
                }
                wallet.Balance = wallet.Balance + Convert.ToInt64(param.Amount);
            }

            // Success depends only on SaveChanges reporting at least one written row.
            var result = db.SaveChanges();
            if (result > 0)
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }

        /// <summary>
        /// Refunds the latest charge for a driver licence. Fennodex delegates; every other setting,
        /// including default, breaks out to the shared path below.
        /// </summary>
        public static async Task<ServiceResult> RefundDriverLicAsync(int driverLicenseId)
        {
            switch (SystemSettings.Customize)
            {
                case Web.Share.Enums.CustomizeEnums.Evnemex:
                    break;
                case Web.Share.Enums.CustomizeEnums.Zenritor:
                    break;
                case Web.Share.Enums.CustomizeEnums.Ralmera:
                    break;
                case Web.Share.Enums.CustomizeEnums.Drasadex:
                    break;
                case Web.Share.Enums.CustomizeEnums.Fennodex:
                    return await FennodexRefundService.RefundDriverLicAsync(driverLicenseId);
                case Web.Share.Enums.CustomizeEnums.Monitoring:
                    break;
                default:
                    break;
            }

            var db = DbInstance;
            var selectedLic = db.DriverLicensing.FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);
            if (selectedLic == null)
            {
                return ServiceResult.GetUnSuccessful("پروانه یافت نشد");
            }
            // The owner is found by national code, so the user whose NationalCode equals the
            // licence's gets the refund.
            var user = db.Users.FirstOrDefault(x => x.NationalCode == selectedLic.NationalCode);
            if (user == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
            }
            var wallet = db.Wallets.FirstOrDefault(x => x.UserId == user.UserId);
            if (wallet == null)
            {
                return ServiceResult.GetUnSuccessful("کیف پول یافت نشد ");
            }
            // The wallet is tracked, so this 0 is written by the first SaveChanges inside the
            // transaction along with the licence change.
            if (wallet.Balance == null)
            {
                wallet.Balance = 0;
            }
            // Only the newest type-1 charge for this licence id is refunded, whatever its product
            // type.
            var transaction = db.Transactions.OrderByDescending(x => x.CreateDate).FirstOrDefault(x => x.FnId == driverLicenseId && x.TransactionTypeId == 1);
            if (transaction == null)
            {
                return ServiceResult.GetUnSuccessful("تراکنش یافت نشد");
            }
            // Any type-4 row with the same FnId, of any product type, blocks a second refund.
            var existRefund = db.Transactions.Any(x => x.FnId == selectedLic.DriverLicenseId && x.TransactionTypeId == 4);
            if (existRefund)
            {
                return ServiceResult.GetUnSuccessful("تراکنش مذکور مسترد شده است");
            }
            // Licence flag, refund row and wallet credit are saved in three steps, each checked
            // before the next. Result codes: 1 done, 4 licence not updated, 3 refund row not
            // written, 2 wallet not updated. Every failing step rolls back.
            using (var dbTransaction = db.Database.BeginTransaction())
            {

                try
                {
                    // IsPaid is cleared first, and a save that writes nothing stops the refund
                    // with code 4.
                    selectedLic.IsPaid = false;
                    db.Entry(selectedLic).State = EntityState.Modified;
                    var s = db.SaveChanges() > 0;
                    if (s)
                    {
                        // The refund row starts as a copy of the charge, so product, user, FnId
                        // and other copied fields carry over. The fields set below turn it into a
                        // separate type-4 entry.
                        var newTransaction = transaction.MapAndClone<Transactions>();
                        newTransaction.Description = "(استرداد) " + newTransaction.Description;
                        // Resetting the key makes Entity Framework add the copy as a new row
                        // instead of clashing with the original charge's id.
                        newTransaction.TransactionId = 0;
                        // The stored charge is negative, so -25000 becomes a refund row of 25000.
                        newTransaction.Amount = Math.Abs(transaction.Amount.Value);
                        newTransaction.TransactionTypeId = 4;
                        newTransaction.CreateDate = DateTime.Now;
                        newTransaction.RegYear = DateTime.Now.ToShamsiYear();
                        newTransaction.RegMonth = DateTime.Now.ToShamsiMonth();
                        newTransaction.RegDay = DateTime.Now.ToShamsiDay();
                        // Records the signed-in user from CurrentUser as the one who made the
                        // refund.
                        newTransaction.RequestedBy_OfficeUsername = CurrentUser.CurrentUserInfo.UserName;
                        newTransaction.TransactionGUID = Guid.NewGuid();
                        db.Transactions.Add(newTransaction);
                        if (db.SaveChanges() > 0)
                        {
                            // Credits the same absolute amount, so a balance of 1000 and a charge
                            // of -25000 end at 26000.
                            wallet.Balance = wallet.Balance + Math.Abs(transaction.Amount.Value);
                            db.Entry(wallet).State = EntityState.Modified;
                            if (db.SaveChanges() > 0)
                            {
                                dbTransaction.Commit();
                                return ServiceResult.GetSuccessful("هزینه بازگشت داده شد", 1);
                            }
                            dbTransaction.Rollback();
                            return ServiceResult.GetUnSuccessful("بازگشت انجام نشد", 2);
                        }
                        dbTransaction.Rollback();
                        return ServiceResult.GetUnSuccessful("بازگشت انجام نشد", 3);
                    }
                    dbTransaction.Rollback();
                    return ServiceResult.GetUnSuccessful("بازگشت انجام نشد", 4);
                }
                catch (Exception ex)
                {
                    dbTransaction.Rollback();
                    return ServiceResult.GetUnSuccessful(" خطا در بازگشت انجام نشد", ex.Message);
                }
            }
        }

        /// <summary>
        /// Refunds every matching charge for a traffic licence at once. currentUser defaults to the
        /// signed-in user and is passed on to the Fennodex service as well.
        /// </summary>
        public static async Task<ServiceResult> RefundTrafficLicenseAsync(int trafficLicenseId, string currentUser = "")
        {
            // Resolved before the switch, so both the Fennodex call and the shared path record the
            // same name.
            if (currentUser.IsNullOrEmptyOrWhiteSpace())
            {
                currentUser = CurrentUser.CurrentUserInfo.UserName;
            }

            switch (SystemSettings.Customize)
            {
                case Web.Share.Enums.CustomizeEnums.Evnemex:
                    break;
                case Web.Share.Enums.CustomizeEnums.Zenritor:
                    break;
                case Web.Share.Enums.CustomizeEnums.Ralmera:
                    break;
                case Web.Share.Enums.CustomizeEnums.Drasadex:
                    break;
                case Web.Share.Enums.CustomizeEnums.Fennodex:
                    return await FennodexRefundService.RefundTrafficLicenseAsync(trafficLicenseId, currentUser);
                case Web.Share.Enums.CustomizeEnums.Monitoring:
                    break;
                default:
                    break;
            }

            var db = DbInstance;
            var selectedLic = db.TrafficLicenses.FirstOrDefault(p => p.TrafficLicenseId == trafficLicenseId);
            if (selectedLic == null)
            {
                return ServiceResult.GetUnSuccessful("مجوز یافت نشد");
            }
            // The licence stores the requester by user name. The user is read without tracking
            // because only its UserId is used.
            var user = db.Users.AsNoTracking().FirstOrDefault(x => x.UserName == selectedLic.RequestBy);
            if (user == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
            }
            var wallet = db.Wallets.FirstOrDefault(x => x.UserId == user.UserId);
            if (wallet == null)
            {
                return ServiceResult.GetUnSuccessful("کیف پول یافت نشد ");
            }
            if (wallet.Balance == null)
            {
                wallet.Balance = 0;
            }
            // Selects all type-1 charges for this licence id and the licence's own ProductTypeId.
            // The query is deferred and runs when the foreach below enumerates it, inside the
            // database transaction.
            var transactionList = db.Transactions.AsNoTracking().OrderByDescending(x => x.CreateDate).Where(x => x.FnId == trafficLicenseId && x.TransactionTypeId == 1 && x.ProductTypeId == selectedLic.ProductTypeId);
            if (transactionList == null)
            {
                return ServiceResult.GetUnSuccessful("تراکنش یافت نشد");
            }
            // Limited to the same product type, so a type-4 row for another product type under the
            // same id does not block this refund.
            var existRefund = db.Transactions.Any(x => x.FnId == selectedLic.TrafficLicenseId && x.TransactionTypeId == 4 && x.ProductTypeId == selectedLic.ProductTypeId);
            if (existRefund)
            {
                return ServiceResult.GetUnSuccessful("تراکنش مذکور مسترد شده است");
            }
            // Same three-step order and result codes as the driver-licence refund, with a refund
            // row for each matching charge.
            using (var dbTransaction = db.Database.BeginTransaction())
            {
                try
                {
                    selectedLic.IsPaid = false;
                    db.Entry(selectedLic).State = EntityState.Modified;
                    var s = db.SaveChanges() > 0;
                    if (s)
                    {
                        // Running total of the refund rows, credited to the wallet in one update
                        // after they are saved.
                        var sumAmount = 0L;
                        var newTransactionList = new List<Transactions>();
                        foreach (var item in transactionList)
                        {
                            // Each charge is read without tracking, so its clone is a new detached
                            // object that AddRange inserts as a fresh row once TransactionId is
                            // reset to 0.
                            var newTransaction = item.MapAndClone<Transactions>();
                            newTransaction.Description = "(استرداد) " + newTransaction.Description;
                            newTransaction.TransactionId = 0;
                            newTransaction.Amount = Math.Abs(item.Amount.Value);
                            newTransaction.TransactionTypeId = 4;
                            newTransaction.CreateDate = DateTime.Now;
                            newTransaction.RegYear = DateTime.Now.ToShamsiYear();
                            newTransaction.RegMonth = DateTime.Now.ToShamsiMonth();
                            newTransaction.RegDay = DateTime.Now.ToShamsiDay();
                            newTransaction.RequestedBy_OfficeUsername = currentUser;
                            newTransaction.TransactionGUID = Guid.NewGuid();

                            // Example: charges of -20000 and -5000 give refund rows of 20000 and
                            // 5000 and a sumAmount of 25000.
                            sumAmount += newTransaction.Amount.Value;

                            newTransactionList.Add(newTransaction);
                        }

                        db.Transactions.AddRange(newTransactionList);
                        // With no matching charges the list is empty and this save writes nothing
                        // (a null balance was already saved in the first step), so the refund
                        // stops with code 3 and the licence change is rolled back.
                        if (db.SaveChanges() > 0)
                        {
                            // Math.Abs on an already positive total leaves it unchanged; the
                            // wallet gets the whole 25000 from the example above.
                            wallet.Balance = wallet.Balance + Math.Abs(sumAmount);
                            db.Entry(wallet).State = EntityState.Modified;
                            if (db.SaveChanges() > 0)
                            {
                                dbTransaction.Commit();
                                return ServiceResult.GetSuccessful("هزینه بازگشت داده شد", 1);
                            }
                            dbTransaction.Rollback();
                            return ServiceResult.GetUnSuccessful("بازگشت انجام نشد - خطا در به روزرسانی کیف پول", 2);
                        }
                        dbTransaction.Rollback();
                        return ServiceResult.GetUnSuccessful("بازگشت انجام نشد - خطا در ثبت تراکنش ", 3);
                    }
                    dbTransaction.Rollback();
                    return ServiceResult.GetUnSuccessful("خطا در تصحیح وضعیت پرداخت - بازگشت انجام نشد", 4);
                }
                catch (Exception ex)
                {
                    dbTransaction.Rollback();
                    return ServiceResult.GetUnSuccessful(" خطا در بازگشت انجام نشد", ex.Message);
                }
            }

        }

        /// <summary>
        /// Refunds the latest paid vehicle-licence charge. Fennodex delegates; every other setting
        /// runs the shared path.
        /// </summary>
        public static async Task<ServiceResult> RefundVehicleLicAsync(int licensingId)
        {
            switch (SystemSettings.Customize)
            {
                case Web.Share.Enums.CustomizeEnums.Evnemex:
                    break;
                case Web.Share.Enums.CustomizeEnums.Zenritor:
                    break;
                case Web.Share.Enums.CustomizeEnums.Ralmera:
                    break;
                case Web.Share.Enums.CustomizeEnums.Drasadex:
                    break;
                case Web.Share.Enums.CustomizeEnums.Fennodex:
                    return await FennodexRefundService.RefundVehicleLicAsync(licensingId);
                case Web.Share.Enums.CustomizeEnums.Monitoring:
                    break;
                default:
                    break;
            }

            var db = DbInstance;
            var selectedLic = db.Licensing.FirstOrDefault(p => p.LicensingId == licensingId);
            if (selectedLic == null)
            {
                return ServiceResult.GetUnSuccessful("پروانه یافت نشد");
            }
            // The owner is the user whose UserName matches the licence's RequestByUser.
            var user = db.Users.FirstOrDefault(x => x.UserName == selectedLic.RequestByUser);
            if (user == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
            }
            var wallet = db.Wallets.FirstOrDefault(x => x.UserId == user.UserId);
            if (wallet == null)
            {
                return ServiceResult.GetUnSuccessful("کیف پول یافت نشد ");
            }
            if (wallet.Balance == null)
            {
                wallet.Balance = 0;
            }
            // Besides type 1, the charge must have ProductTypeId 3 and TransactionStatusId 2.
            // Status 2 is the value decreaseElrarelWallet writes on every charge it records.
            var transaction = db.Transactions.OrderByDescending(x => x.CreateDate).FirstOrDefault(x => x.FnId == licensingId && x.TransactionTypeId == 1 && x.ProductTypeId == 3 && x.TransactionStatusId == 2);
            if (transaction == null)
            {
                return ServiceResult.GetUnSuccessful("تراکنش یافت نشد");
            }
            // Checks for an earlier refund by FnId and type 4 only, without the product or status
            // filters used to find the charge.
            var existRefund = db.Transactions.Any(x => x.FnId == selectedLic.LicensingId && x.TransactionTypeId == 4);
            if (existRefund)
            {
                return ServiceResult.GetUnSuccessful("تراکنش مذکور مسترد شده است");
            }
            // Same three-step order and result codes as RefundDriverLicAsync: clear IsPaid, insert
            // the type-4 copy, credit the wallet.
            using (var dbTransaction = db.Database.BeginTransaction())
            {

                try
                {
                    selectedLic.IsPaid = false;
                    db.Entry(selectedLic).State = EntityState.Modified;
                    var s = db.SaveChanges() > 0;
                    if (s)
                    {
                        var newTransaction = transaction.MapAndClone<Transactions>();
                        newTransaction.Description = "(استرداد) " + newTransaction.Description;
                        newTransaction.TransactionId = 0;
                        newTransaction.Amount = Math.Abs(transaction.Amount.Value);
                        newTransaction.TransactionTypeId = 4;
                        newTransaction.CreateDate = DateTime.Now;
                        newTransaction.RegYear = DateTime.Now.ToShamsiYear();
                        newTransaction.RegMonth = DateTime.Now.ToShamsiMonth();
                        newTransaction.RegDay = DateTime.Now.ToShamsiDay();
                        newTransaction.RequestedBy_OfficeUsername = CurrentUser.CurrentUserInfo.UserName;
                        newTransaction.TransactionGUID = Guid.NewGuid();
                        db.Transactions.Add(newTransaction);
                        if (db.SaveChanges() > 0)
                        {
                            // The credit is the absolute value of the charge, matching the refund
                            // row written above.
                            wallet.Balance = wallet.Balance + Math.Abs(transaction.Amount.Value);
                            db.Entry(wallet).State = EntityState.Modified;
                            if (db.SaveChanges() > 0)
                            {
                                dbTransaction.Commit();
                                return ServiceResult.GetSuccessful("هزینه بازگشت داده شد", 1);
                            }
                            dbTransaction.Rollback();
                            return ServiceResult.GetUnSuccessful("بازگشت انجام نشد", 2);
                        }
                        dbTransaction.Rollback();
                        return ServiceResult.GetUnSuccessful("بازگشت انجام نشد", 3);
                    }
                    dbTransaction.Rollback();
                    return ServiceResult.GetUnSuccessful("بازگشت انجام نشد", 4);
                }
                catch (Exception ex)
                {
                    dbTransaction.Rollback();
                    return ServiceResult.GetUnSuccessful(" خطا در بازگشت انجام نشد", ex.Message);
                }
            }
        }

        /// <summary>
        /// Refunds the latest charge for a company licence, reaching the wallet through company and
        /// user. Fennodex delegates; every other setting runs the shared path.
        /// </summary>
        public static async Task<ServiceResult> RefundCompanyLicAsync(int companylicensingId)
        {
            switch (SystemSettings.Customize)
            {
                case Web.Share.Enums.CustomizeEnums.Evnemex:
                    break;
                case Web.Share.Enums.CustomizeEnums.Zenritor:
                    break;
                case Web.Share.Enums.CustomizeEnums.Ralmera:
                    break;
                case Web.Share.Enums.CustomizeEnums.Drasadex:
                    break;
                case Web.Share.Enums.CustomizeEnums.Fennodex:
                    return await FennodexRefundService.RefundCompanyLicAsync(companylicensingId);
                case Web.Share.Enums.CustomizeEnums.Monitoring:
                    break;
                default:
                    break;
            }

            var db = DbInstance;
            var selectedLic = db.CompanyLicensing.FirstOrDefault(p => p.CompanyLicensingId == companylicensingId);
            if (selectedLic == null)
            {
                return ServiceResult.GetUnSuccessful("پروانه یافت نشد");
            }
            // A missing company returns the same failure message as a missing licence.
            var selectedCo = db.Companies.FirstOrDefault(p => p.CompanyId == selectedLic.CompanyId);
            if (selectedCo == null)
            {
                return ServiceResult.GetUnSuccessful("پروانه یافت نشد");
            }
            // The wallet owner is the user whose NationalId equals the company's NationalId.
            var user = db.Users.FirstOrDefault(x => x.NationalId == selectedCo.NationalId);
            if (user == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر یافت نشد");
            }
            var wallet = db.Wallets.FirstOrDefault(x => x.UserId == user.UserId);
            if (wallet == null)
            {
                return ServiceResult.GetUnSuccessful("کیف پول یافت نشد ");
            }
            if (wallet.Balance == null)
            {
                wallet.Balance = 0;
            }
            // As for driver licences, the newest type-1 charge with this FnId is used, whatever
            // its product type.
            var transaction = db.Transactions.OrderByDescending(x => x.CreateDate).FirstOrDefault(x => x.FnId == companylicensingId && x.TransactionTypeId == 1);
            if (transaction == null)
            {
                return ServiceResult.GetUnSuccessful("تراکنش یافت نشد");
            }
            // Any earlier type-4 row with this FnId stops the refund before anything is changed.
            var existRefund = db.Transactions.Any(x => x.FnId == selectedLic.CompanyLicensingId && x.TransactionTypeId == 4);
            if (existRefund)
            {
                return ServiceResult.GetUnSuccessful("تراکنش مذکور مسترد شده است");
            }
            // Same three-step order and result codes as the other refunds, all rolled back on any
            // failure or exception.
            using (var dbTransaction = db.Database.BeginTransaction())
            {

                try
                {
                    selectedLic.IsPaid = false;
                    db.Entry(selectedLic).State = EntityState.Modified;
                    var s = db.SaveChanges() > 0;
                    if (s)
                    {
                        var newTransaction = transaction.MapAndClone<Transactions>();
                        newTransaction.Description = "(استرداد) " + newTransaction.Description;
                        newTransaction.TransactionId = 0;
                        newTransaction.Amount = Math.Abs(transaction.Amount.Value);
                        newTransaction.TransactionTypeId = 4;
                        newTransaction.CreateDate = DateTime.Now;
                        newTransaction.RegYear = DateTime.Now.ToShamsiYear();
                        newTransaction.RegMonth = DateTime.Now.ToShamsiMonth();
                        newTransaction.RegDay = DateTime.Now.ToShamsiDay();
                        newTransaction.RequestedBy_OfficeUsername = CurrentUser.CurrentUserInfo.UserName;
                        newTransaction.TransactionGUID = Guid.NewGuid();
                        db.Transactions.Add(newTransaction);
                        if (db.SaveChanges() > 0)
                        {
                            // Example: Balance 5000 and a stored charge of -40000 become 45000.
                            wallet.Balance = wallet.Balance + Math.Abs(transaction.Amount.Value);
                            db.Entry(wallet).State = EntityState.Modified;
                            if (db.SaveChanges() > 0)
                            {
                                dbTransaction.Commit();
                                return ServiceResult.GetSuccessful("هزینه بازگشت داده شد", 1);
                            }
                            dbTransaction.Rollback();
                            return ServiceResult.GetUnSuccessful("بازگشت انجام نشد", 2);
                        }
                        dbTransaction.Rollback();
                        return ServiceResult.GetUnSuccessful("بازگشت انجام نشد", 3);
                    }
                    dbTransaction.Rollback();
                    return ServiceResult.GetUnSuccessful("بازگشت انجام نشد", 4);
                }
                catch (Exception ex)
                {
                    dbTransaction.Rollback();
                    return ServiceResult.GetUnSuccessful(" خطا در بازگشت انجام نشد", ex.Message);
                }
            }

        }


    }
}
