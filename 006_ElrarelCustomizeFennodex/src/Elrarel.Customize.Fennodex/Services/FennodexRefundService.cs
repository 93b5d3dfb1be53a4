/*
 * Refunds the paid cost of a driver, traffic, vehicle or company licence through
 * FennodexPaymentService and records a refund transaction for each refunded payment. Each public
 * method loads its licence from one new ElrarelEntities context and returns an unsuccessful result
 * if the licence is absent. It then builds an unexecuted query over that licence's transactions,
 * by FnId and product type, and hands it to refundAsync with a callback that clears IsPaid.
 * refundAsync refuses if a refund row already exists. Otherwise it refunds the newest delivered
 * payment or all of them, adds one refund row per payment, and only then clears the paid flag on
 * the same context.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Share.Security;
using Model.Product;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Elrarel.Customize.Fennodex.Enums.FennodexServiceStatusEnums;

namespace Elrarel.Customize.Fennodex.Services
{
    /// <summary>
    /// استرداد هزینه پروانه ها به کیف پول تهران من: هر تراکنش کسر از کیف پول (FennodexWalletService.DecreaseWallet)
    /// صورتحسابی با شماره همان تراکنش است که از طریق بار-برگ برگشت داده می شود و تراکنش استرداد ثبت می شود
    /// </summary>
    public static class FennodexRefundService
    {
        /// <summary>
        /// Each access creates a new context. Each public method reads it once, so the licence, its
        /// transactions and the new refund rows all go through one context and its SaveChanges
        /// calls.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task<ServiceResult> RefundDriverLicAsync(int driverLicenseId)
        {
            var db = DbInstance;
            var selectedLic = db.DriverLicensing.FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);
            if (selectedLic == null)
                return ServiceResult.GetUnSuccessful("پروانه یافت نشد");

            // Driver licence payments are matched by the licence id in FnId and the fixed product
            // type 4. The query is deferred and runs inside refundAsync.
            var licenseTransactions = db.Transactions.Where(x => x.FnId == driverLicenseId && x.ProductTypeId == (int)ProductType.WorkPermitIssuedDriver);
            // lastOnly is true, so only the newest delivered payment is refunded; the requester is
            // the current user's name, or null when there is none.
            return await refundAsync(db, licenseTransactions, true, () => selectedLic.IsPaid = false, CurrentUser.CurrentUserInfo?.UserName);
        }

        public static async Task<ServiceResult> RefundTrafficLicenseAsync(int trafficLicenseId, string currentUser)
        {
            var db = DbInstance;
            var selectedLic = db.TrafficLicenses.FirstOrDefault(p => p.TrafficLicenseId == trafficLicenseId);
            if (selectedLic == null)
                return ServiceResult.GetUnSuccessful("مجوز یافت نشد");

            // A traffic licence carries its own product type, so the filter uses the loaded row's
            // ProductTypeId instead of a fixed enum value.
            var licenseTransactions = db.Transactions.Where(x => x.FnId == trafficLicenseId && x.ProductTypeId == selectedLic.ProductTypeId);
            // lastOnly is false here, so every delivered payment is refunded, and the caller
            // supplies the requester name instead of the current user.
            return await refundAsync(db, licenseTransactions, false, () => selectedLic.IsPaid = false, currentUser);
        }

        public static async Task<ServiceResult> RefundVehicleLicAsync(int licensingId)
        {
            var db = DbInstance;
            var selectedLic = db.Licensing.FirstOrDefault(p => p.LicensingId == licensingId);
            if (selectedLic == null)
                return ServiceResult.GetUnSuccessful("پروانه یافت نشد");

            // Vehicle licence payments use the fixed product type 3.
            var licenseTransactions = db.Transactions.Where(x => x.FnId == licensingId && x.ProductTypeId == (int)ProductType.WorkPermitIssuedVehicle);
            return await refundAsync(db, licenseTransactions, true, () => selectedLic.IsPaid = false, CurrentUser.CurrentUserInfo?.UserName);
        }

        public static async Task<ServiceResult> RefundCompanyLicAsync(int companylicensingId)
        {
            var db = DbInstance;
            var selectedLic = db.CompanyLicensing.FirstOrDefault(p => p.CompanyLicensingId == companylicensingId);
            if (selectedLic == null)
                return ServiceResult.GetUnSuccessful("پروانه یافت نشد");

            // Company licence payments use the fixed product type 2.
            var licenseTransactions = db.Transactions.Where(x => x.FnId == companylicensingId && x.ProductTypeId == (int)ProductType.WorkPermitIssuedCompany);
            return await refundAsync(db, licenseTransactions, true, () => selectedLic.IsPaid = false, CurrentUser.CurrentUserInfo?.UserName);
        }

        /// <summary>
        /// برگشت صورتحساب های پرداخت شده (آخرین یا همه) و ثبت تراکنش استرداد هر کدام؛ سپس پروانه پرداخت نشده می شود
        /// </summary>
        private static async Task<ServiceResult> refundAsync(ElrarelEntities db, IQueryable<Transactions> licenseTransactions, bool lastOnly, Action setNotPaid, string requestedBy)
        {
            try
            {
                // Any existing refund row (type 4) for this licence makes the whole call fail
                // before any gateway refund is tried.
                if (licenseTransactions.Any(x => x.TransactionTypeId == (int)TransactionDirectionEnum.Refund))
                    return ServiceResult.GetUnSuccessful("تراکنش مذکور مسترد شده است");

                // A paid transaction is outgoing (type 1) with status delivered (2). They are
                // sorted newest first by CreateDate so that Take(1) below keeps the latest
                // payment.
                List<Transactions> paidTransactions = licenseTransactions
                    .Where(x => x.TransactionTypeId == (int)TransactionDirectionEnum.Outgoing && x.TransactionStatusId == (int)TransferStatusEnum.Deliver)
                    .OrderByDescending(x => x.CreateDate)
                    .ToList();
                if (paidTransactions.Count == 0)
                    return ServiceResult.GetUnSuccessful("تراکنش یافت نشد");
                if (lastOnly)
                    paidTransactions = paidTransactions.Take(1).ToList();

                // Each payment is refunded and its refund row saved before the next is tried. On a
                // failed refund the method returns that result at once: rows saved for earlier
                // payments stay, and the licence stays marked paid.
                foreach (var item in paidTransactions)
                {
                    // The gateway refund is requested by the original payment's TransactionId.
                    var refundResult = await FennodexPaymentService.RefundInitPaymentAsync(item.TransactionId);
                    if (!refundResult.IsSuccessful)
                        return refundResult;

                    // The refund row starts as a copy of the paid row, then the fields below are
                    // overwritten. TransactionId 0 and a new GUID make it a separate row rather
                    // than an update of the original.
                    var newTransaction = item.MapAndClone<Transactions>();
                    newTransaction.Description = "(استرداد) " + newTransaction.Description;
                    newTransaction.TransactionId = 0;
                    // The amount is stored positive whatever the original's sign, e.g. -50000
                    // becomes 50000. Amount.Value throws on a null amount, and the catch turns
                    // that into an unsuccessful result.
                    newTransaction.Amount = Math.Abs(item.Amount.Value);
                    newTransaction.TransactionTypeId = (int)TransactionDirectionEnum.Refund;
                    newTransaction.CreateDate = DateTime.Now;
                    // RegYear, RegMonth and RegDay are the Shamsi parts of the current date, each
                    // taken from its own DateTime.Now call.
                    newTransaction.RegYear = DateTime.Now.ToShamsiYear();
                    newTransaction.RegMonth = DateTime.Now.ToShamsiMonth();
                    newTransaction.RegDay = DateTime.Now.ToShamsiDay();
                    newTransaction.RequestedBy_OfficeUsername = requestedBy;
                    newTransaction.TransactionGUID = Guid.NewGuid();
                    db.Transactions.Add(newTransaction);
                    // Saving per item stores each refund row right after its gateway refund has
                    // succeeded.
                    db.SaveChanges();
                }

                // The callback sets IsPaid on the licence entity loaded by this same context,
                // which is why the SaveChanges below writes it.
                setNotPaid();
                db.SaveChanges();
                return ServiceResult.GetSuccessful("هزینه بازگشت داده شد", 1);
            }
            catch (Exception ex)
            {
                // Any exception is logged and becomes an unsuccessful result carrying its message;
                // nothing is rethrown to the caller.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(" خطا در بازگشت انجام نشد", ex.Message);
            }
        }
    }
}
