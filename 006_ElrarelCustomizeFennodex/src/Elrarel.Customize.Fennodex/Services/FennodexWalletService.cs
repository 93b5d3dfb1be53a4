/*
 * Debits a user's wallet and reads its balance from the external wallet API. DecreaseWallet first
 * resolves the local user through RegisterLocalUserViaLdapAsync. It then checks the remote balance
 * with BalanceAsync and saves an unsuccessful outgoing Transactions row in Apply status,
 * committing it in its own database transaction. Next it calls
 * FennodexPaymentService.PayCustomAsync and updates that row with the outcome. The commit comes
 * before the payment call, so the payment step and its status update run outside the database
 * transaction. BalanceAsync maps the API's HTTP status to a ServiceResult whose ReturnValue is the
 * amount as a string.
 */
using Elrarel.ValsaVanAPIProxy.HttpClientManagers;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Newtonsoft.Json.Linq;
using System;
using System.Data.Entity;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net.Http;
using Elrarel.Models.Payment;
using static Elrarel.Customize.Fennodex.Enums.FennodexServiceStatusEnums;
using static Elrarel.Customize.Fennodex.Enums.FennodexSmsMessagesEnums;

using LogExtensions = Elrarel.Web.Share.ExtensionMethods.ExceptionExtensions;
using Elrarel.Customize.Fennodex.Enums;
using Elrarel.Models.Core;
using Elrarel.Monitoring;
using Elrarel.Customize.Fennodex.HttpClientManagers;

namespace Elrarel.Customize.Fennodex.Services
{
    public class FennodexWalletService
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();
        public static async Task<ServiceResult> DecreaseWallet(TransactionModel param, bool byService = false)
        {
            try
            {
                ElrarelEntities db = new ElrarelEntities();

                // A successful result must carry a Users instance in ReturnValue, because the next
                // line casts it. An unsuccessful result is passed straight back to the caller.
                var userInq = await FennodexAccountService.RegisterLocalUserViaLdapAsync(param.RequestedByUser, 0);
                if (!userInq.IsSuccessful)
                    return userInq;
                Users localUser = (Users)userInq.ReturnValue;
                // NationalId is preferred. NationalCode is used only when NationalId is null,
                // empty or whitespace.
                string nationalCode = localUser.NationalId.IsNullOrEmptyOrWhiteSpace() ? localUser.NationalCode : localUser.NationalId;

                var walletInq = await BalanceAsync(param.RequestedByUser);
                if (!walletInq.IsSuccessful)
                    return walletInq;
                // BalanceAsync reports an unknown username as a success with "0". With that
                // balance, any positive Amount fails this check. For example, a balance of "1500"
                // and an Amount of 2000 gives 1500 < 2000, so the debit is refused.
                var balance = walletInq.ReturnValue.ToInt64();
                if (balance < param.Amount)
                {
                    return ServiceResult.GetUnSuccessful("موجودی کیف پول کافی نمی باشد");
                }
                // If no product matches, product is null. Reading product.ProductId below then
                // throws inside the inner try, which rolls back and returns the generic failure.
                var product = db.Products.FirstOrDefault(x => x.ProductId == param.ProductId);
                using (var transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        // The stored Amount is always negative, so both 2000 and -2000 are saved
                        // as -2000. The row starts unsuccessful in Apply status and is updated
                        // only after the payment call.
                        Transactions newTransaction = new Transactions
                        {
                            Amount = -System.Math.Abs(param.Amount.Value),
                            TransactionTypeId = (int)TransactionDirectionEnum.Outgoing,
                            ProductId = product.ProductId,
                            ProductTypeId = product.ProductTypeId,
                            TransactionStatusId = (int)TransferStatusEnum.Apply,
                            IsSuccessful = false,
                            CreateDate = DateTime.Now,
                            RegYear = DateTime.Now.ToShamsiYear(),
                            RegMonth = DateTime.Now.ToShamsiMonth(),
                            RegDay = DateTime.Now.ToShamsiDay(),
                            RequestedByUser = param.RequestedByUser,
                            UserId = localUser.UserId,
                            Description = product.Title,
                            RequestedBy_OfficeUsername = byService ? "Service" : param.RequestedBy_OfficeUsername,
                            FnId = param.FnId,
                            MoreDetails = param.MoreDetails,
                            TransactionGUID = Guid.NewGuid()
                        };
                        db.Transactions.Add(newTransaction);
                        // The insert is committed before the payment call, so the saved row's
                        // TransactionId can be passed on. The row stays even if the payment step
                        // fails afterwards.
                        if (db.SaveChanges() > 0)
                        {
                            transaction.Commit();
                            // Math.Abs turns the stored -2000 back into 2000 for the payment call.
                            // The description combines a fixed prefix, the product title and
                            // MoreDetails.
                            var payResult = await FennodexPaymentService.PayCustomAsync(newTransaction.TransactionId, Math.Abs(newTransaction.Amount.Value), newTransaction.RequestedByUser, nationalCode, "کسر بابت " + product.Title + " " + param.MoreDetails);
                            if (payResult.IsSuccessful)
                            {
                                newTransaction.IsSuccessful = true;
                                newTransaction.TransactionStatusId = (int)TransferStatusEnum.Deliver;
                                newTransaction.GlobalPaymentServiceTrackingCode = payResult.ReturnValue.ToString();
                                // This save happens after the commit above, so it is not covered
                                // by the database transaction.
                                db.SaveChanges();
                                return ServiceResult.GetSuccessful("کسر از حساب با موفقیت انجام شد", newTransaction.TransactionId);
                            }
                            else
                            {
                                newTransaction.IsSuccessful = false;
                                // A failed payment result must carry a boxed int in ReturnValue,
                                // because that value is written directly as the row's status id.
                                newTransaction.TransactionStatusId = (int)payResult.ReturnValue;
                                db.SaveChanges();
                                return ServiceResult.GetUnSuccessful("عملیات با خطا مواجه شد لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید", 100);
                            }
                        }
                        else
                        {
                            return ServiceResult.GetUnSuccessful("عملیات با خطا مواجه شد لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید", 100);
                        }
                    }
                    catch (Exception ex)
                    {
                        // This rollback can undo the insert only when the failure happened before
                        // the commit. After the commit, the pending row remains.
                        transaction.Rollback();
                        LogExtensions.ElmahLog(ex, 1000001406);
                        return ServiceResult.GetUnSuccessful("عملیات با خطا مواجه شد لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید", ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // This outer catch covers failures before the database transaction starts, such as
                // the user lookup, the cast to Users or the balance call.
                LogExtensions.ElmahLog(ex, 1000001406);
                return ServiceResult.GetUnSuccessful("عملیات با خطا مواجه شد لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید", ex.Message);
            }
        }
        public static async Task<ServiceResult> BalanceAsync(string username)
        {
            try
            {
                HttpClient client = FennodexApiClientManager.RetClient();
                string baseUrl = FennodexApiClientManager.RetBaseUrl();
                // The username is appended to the query string without escaping.
                string apiURL = baseUrl + "/api/v1/User/Amount?username=" + username;
                string msg = "";
                HttpResponseMessage response = await client.GetAsync(apiURL);
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        var strResp = await response.Content.ReadAsStringAsync();
                        Models.BalanceModel result = JsonConvert.DeserializeObject<Models.BalanceModel>(strResp);
                        // A body of {"amount":"1500"} gives ReturnValue "1500", still a string,
                        // which DecreaseWallet converts with ToInt64.
                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.amount);
                    case HttpStatusCode.BadRequest:
                        msg = "نام کاربری یافت نشد";
                        // A 400 response is treated as an unknown user with a zero balance, not as
                        // an error.
                        return ServiceResult.GetSuccessful(msg, "0");
                    default:
                        var authResult = await response.Content.ReadAsStringAsync();
                        // A body that is not a JSON object makes Parse throw. The catch below then
                        // logs it and returns the same unhandled-wallet failure.
                        Newtonsoft.Json.Linq.JObject r = Newtonsoft.Json.Linq.JObject.Parse(authResult);

                        if (r.HasValues)
                        {
                            var rType = r.First.First;
                            msg = rType.ToString();
                        }
                        var content = await response.Content.ReadAsStringAsync();
                        // The username, raw response, status code and body are logged before the
                        // generic failure is returned.
                        new ApiLogModel() { Request = username, Response = response, StatusCode = response.StatusCode.ToString(), Content = content }.InsertLog("Service Error");
                        return ServiceResult.GetUnSuccessfulSystemMessage(FennodexPaymentWalletErrorUnhandled);
                }
            }
            catch (Exception ex)
            {
                LogExtensions.ElmahLog(ex, 1000001407);
                return ServiceResult.GetUnSuccessfulSystemMessage(FennodexPaymentWalletErrorUnhandled);
            }
        }
        public static async Task<ServiceResult> RefundInvoiceAsync(int ProductTypeId, int fnKey)
        {
            return null;
        }
    }
}
