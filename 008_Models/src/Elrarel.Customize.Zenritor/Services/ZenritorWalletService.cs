/*
 * Calls an external wallet service with JSON POST requests to read a user's balance by national ID
 * and to deduct an amount, and builds the address of the service's charge page. The public
 * deduction flow links these calls to the local database. It looks up the user and product, reads
 * the remote balance and writes a negative transaction row inside a database transaction. That row
 * is committed only after the remote deduction reports success. Both HTTP calls first run
 * ZenritorSettings.InitClient and then use its shared static Client and BaseIP.
 */
using Elrarel.Customize.Zenritor.Models;
using Elrarel.Models.Payment;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;
using Newtonsoft.Json;
using System;
using System.Data.Entity;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Elrarel.Customize.Zenritor.Services
{
    public class ZenritorWalletService
    {
        /// <summary>
        /// Sends userName as target_user.national_id and, on HTTP 201, returns the balance as the
        /// result's ReturnValue. On 400 it passes on the service's own message, and 401 and any
        /// other status map to fixed messages.
        /// </summary>
        public static async Task<ServiceResult> BalanceAsync(string userName)
        {
            ZenritorSettings.InitClient();
            string apiURL = $"{ZenritorSettings.BaseIP}/api/transaction/third_party/balance/";
            string param = JsonConvert.SerializeObject(new
            {
                target_user = new
                {
                    national_id = userName
                },
            });
            var requestContent = new StringContent(param, Encoding.UTF8, "application/json");
            HttpResponseMessage response = await ZenritorSettings.Client.PostAsync(apiURL, requestContent);
            string responseResult = await response.Content.ReadAsStringAsync();
            switch ((int)response.StatusCode)
            {
                case 201:
                    // The response is read in two steps: first the outer envelope, then its result
                    // member is turned back into text with ToString and parsed into the details
                    // model.
                    BalanceResultModel resultObject = JsonConvert.DeserializeObject<BalanceResultModel>(responseResult.ToString());
                    BalanceResultDetailsModel result = JsonConvert.DeserializeObject<BalanceResultDetailsModel>(resultObject.result.ToString());
                    // A missing balance is reported as 0, so a caller comparing it with an amount
                    // sees an empty wallet instead of a null value.
                    if (result.balance == null)
                        result.balance = 0;

                    return ServiceResult.GetSuccessful(Web.Share.Const.MESSAGE_SUCCESS, result.balance);

                case 400:
                    BalanceResultModel resultObject400 = JsonConvert.DeserializeObject<BalanceResultModel>(responseResult.ToString());
                    // Only the first entry of the messages list in the 400 response is returned to
                    // the caller.
                    return ServiceResult.GetUnSuccessful(resultObject400.messages[0].message);

                case 401:
                    return ServiceResult.GetUnSuccessful("خطا در برقراری با سرویس سهیم - توکن غیر مجاز");

                default:
                    return ServiceResult.GetUnSuccessful("خطای نامشخص - سرویس سهیم");
            }
        }

        /// <summary>
        /// Posts a pay request for the given national code with amount, desc as the description and
        /// an empty details object. Success depends only on HTTP 201; the response body is
        /// deserialized, but nothing in it affects the result.
        /// </summary>
        private static async Task<ServiceResult> decreaseWalletAsync(string nationalCode, int amount, string desc)
        {

            ZenritorSettings.InitClient();

            string apiURL = $"{ZenritorSettings.BaseIP}/api/transaction/third_party/pay/";
            string param = JsonConvert.SerializeObject(new
            {
                target_user = new
                {
                    national_id = nationalCode
                },
                amount = amount,
                details = new { },
                description = desc
            });

            var requestContent = new StringContent(param, Encoding.UTF8, "application/json");
            HttpResponseMessage response = await ZenritorSettings.Client.PostAsync(apiURL, requestContent);
            string responseResult = await response.Content.ReadAsStringAsync();
            switch ((int)response.StatusCode)
            {
                case 201:
                    ZenritorPayResutTargetUserModel resultObject = JsonConvert.DeserializeObject<ZenritorPayResutTargetUserModel>(responseResult.ToString());

                    if (response.StatusCode == HttpStatusCode.Created)
                    {
                        return ServiceResult.GetSuccessful(Web.Share.Const.MESSAGE_SUCCESS);
                    }
                    return ServiceResult.GetUnSuccessful(Web.Share.Const.MESSAGE_SUCCESS);

                case 400:
                    return ServiceResult.GetUnSuccessful("خطا در برقراری با سرویس سهیم - توکن غیر مجاز");

                case 401:
                    return ServiceResult.GetUnSuccessful("خطا در برقراری با سرویس سهیم - توکن غیر مجاز");

                default:
                    return ServiceResult.GetUnSuccessful("خطای نامشخص - سرویس سهیم");
            }
        }

        public static async Task<ServiceResult> IncreaseWalletAsync()
        {
            return null;
        }

        #region ipg

        /// <summary>
        /// Get IPG adress to redirect
        /// </summary>
        /// <returns></returns>
        public static string IpgAddress()
        {
            // Uses BaseURL rather than the BaseIP used by the API calls, and appends Client_Id as
            // a query parameter, so the result is a browser redirect target rather than an API
            // endpoint.
            return $"{ZenritorSettings.BaseURL}/api/transaction/third_party/charge/?client_id={ZenritorSettings.Client_Id}";
        }

        #endregion ipg

        /// <summary>
        /// The steps run in this order: check the local user, read the remote balance, look up the
        /// product, compare the balance with the amount, then write the row and deduct remotely.
        /// For example, with a balance of 5000 and Amount 6000 it fails before any row is written.
        /// With Amount 3000, a row with Amount -3000 is saved and then 3000 is deducted remotely.
        /// </summary>
        public static async Task<ServiceResult> DecreaseZenritorWalletAsync(TransactionModel param, bool ByService = false)
        {
            using (var db = new ElrarelEntities())
            {
                var localUser = db.Users.FirstOrDefault(x =>
                                            x.UserName == param.RequestedByUser);
                if (localUser == null)
                    return ServiceResult.GetUnSuccessful("کاربر مورد نظر یافت نشد");

                var wallet = await ZenritorWalletService.BalanceAsync(param.RequestedByUser);

                var product = db.Products.FirstOrDefault(x => x.ProductId == param.ProductId);

                if (!wallet.IsSuccessful)
                {
                    return wallet;
                }
                // The remote balance arrives as an object in ReturnValue and is converted with
                // ToInt32 before it is compared with the requested amount.
                if (wallet.ReturnValue.ToInt32() < param.Amount)
                {
                    return ServiceResult.GetUnSuccessful("موجودی کیف پول کافی نمی باشد");
                }

                using (var transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        #region ذخیره تراکنش
                        // The amount is stored negated to mark a deduction. The registration date
                        // is also split into Shamsi year, month and day fields, and each row gets
                        // a fresh GUID.
                        var newTransaction = new Transactions
                        {
                            Amount = -param.Amount,
                            TransactionTypeId = 1,
                            ProductId = product.ProductId,
                            ProductTypeId = product.ProductTypeId,
                            ProductCount = param.ProductCount,
                            TransactionStatusId = 2,
                            IsSuccessful = true,
                            CreateDate = DateTime.Now,
                            RegYear = DateTime.Now.ToShamsiYear(),
                            RegMonth = DateTime.Now.ToShamsiMonth(),
                            RegDay = DateTime.Now.ToShamsiDay(),
                            RequestedByUser = param.RequestedByUser,
                            UserId = localUser.UserId,
                            Description = product.Title,
                            RequestedBy_OfficeUsername = param.RequestedBy_OfficeUsername,
                            FnId = param.FnId,
                            MoreDetails = param.MoreDetails,
                            TransactionGUID = Guid.NewGuid()
                        };
                        db.Transactions.Add(newTransaction);
                        #endregion

                        // The row is saved before the remote call so that a failed remote
                        // deduction can still be undone by rolling back. The database transaction
                        // stays open for the whole HTTP request.
                        if (db.SaveChanges() > 0)
                        {
                            //کسر از شارژ کیف پول
                            var walletResult = await ZenritorWalletService.decreaseWalletAsync(param.RequestedByUser, (int)param.Amount, product.Title);

                            if (!walletResult.IsSuccessful)
                            {
                                // Discards the saved local row and returns the remote service's
                                // failure result unchanged.
                                transaction.Rollback();
                                return walletResult;
                            }

                            transaction.Commit();
                            return ServiceResult.GetSuccessful("کسر از حساب با موفقیت انجام شد", newTransaction.TransactionId);
                        }
                        else
                        {
                            // When SaveChanges reports no affected rows, it returns ReturnValue
                            // 100, and the transaction is disposed without a commit.
                            return ServiceResult.GetUnSuccessful("عملیات با خطا مواجه شد لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید", 100);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception is logged through ElmahLog and the local row is rolled
                        // back. The exception message is returned as the ReturnValue.
                        ex.ElmahLog();
                        transaction.Rollback();
                        return ServiceResult.GetUnSuccessful("عملیات با خطا مواجه شد لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید", ex.Message);
                    }
                }
            }
        }

    }
}
