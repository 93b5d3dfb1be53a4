/*
 * Sends JSON requests to a remote payment API to register a debt, start, verify, reverse and
 * refund a wallet payment for one bill number, and reads bill records back as a page or a count.
 * Each payment method builds a body with a fixed token username and posts it to a path under the
 * base URL from FennodexApiClientManager. It then turns the HTTP status into a ServiceResult:
 * success, a known code with its own message, or an unknown code that is logged through
 * ApiLogModel and returned as a system-message result. Exceptions are logged with ElmahLog under a
 * code that differs per method. PayCustomAsync runs the steps in order (register debt, init,
 * verify) and reverses the init when verification fails. All members are static and share only the
 * client and base URL handed out by the manager.
 */
using Elrarel.Models.Core;
using Elrarel.Monitoring;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Customize.Fennodex.Enums;
using Elrarel.Customize.Fennodex.HttpClientManagers;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
namespace Elrarel.Customize.Fennodex.Services
{
    /// <summary>
    /// Holds only static members and has no instance state; each method gets its HttpClient and
    /// base URL from FennodexApiClientManager on every call.
    /// </summary>
    public class FennodexPaymentService
    {
        private static ElrarelEntities DbInstance
        {
            // Every read of this property constructs a new ElrarelEntities context, so each caller
            // gets its own instance and is responsible for it.
            get { return new ElrarelEntities(); }
        }


        #region Payment

        /// <summary>
        /// Registers a debt for the bill described by the model, and is the first step that
        /// PayCustomAsync runs. On a success status the raw HttpResponseMessage is returned as the
        /// result value. On known failures it returns a plain unsuccessful result, and on unknown
        /// codes or exceptions it returns the debt-error system message.
        /// </summary>
        public static async Task<ServiceResult> RegisterDeptAsync(PaymentDebtVmInModel bargDebtVmIn)
        {
            try
            {
                // A plate of 0 is treated as unset and replaced with a fixed default before
                // logging and sending, so the remote side always receives a non-zero plate.
                bargDebtVmIn.Plate = bargDebtVmIn.Plate == 0 ? 119911111 : bargDebtVmIn.Plate;
                // The request is logged before sending only when PaymentServiceEnableLog is on;
                // this log is written after the plate default is applied.
                if (SystemSettings.PaymentServiceEnableLog) bargDebtVmIn.InsertLog("");
                HttpClient _client = FennodexApiClientManager.RetClient();
                string _url = FennodexApiClientManager.RetBaseUrl() + "/api/v2/bar-barg/register-debt";
                // Overwrites whatever token username the caller set, so this value is what is
                // serialized and sent.
                bargDebtVmIn.TokenUsername = "sample_client";
                // The whole input model, including the defaulted plate and the fixed username, is
                // serialized as the request body.
                string Content = JsonConvert.SerializeObject(bargDebtVmIn);
                StringContent _requestContent = new StringContent(Content, Encoding.UTF8, "application/json");
                HttpResponseMessage Result = await _client.PostAsync(_url, _requestContent);
                // IsSuccessStatusCode is true only for 200–299; any other status, including the
                // custom codes below, reaches the switch.
                if (Result.IsSuccessStatusCode)
                {
                    return ServiceResult.GetSuccessful("تراکنش با موفقیت انجام شد", Result, "پيام سيستم");
                }
                else
                {
                    // The body is read before the switch so that every failure branch can store it
                    // in the ApiLogModel entry.
                    var re = await Result.Content.ReadAsStringAsync();
                    string msg = "";
                    // Unlike the other methods, this switch uses the enum's ToString. For a value
                    // with no HttpStatusCode name, such as 617, that gives the digits, so the
                    // cases match. A named status gives its name instead (404 gives "NotFound")
                    // and falls to default.
                    switch (Result.StatusCode.ToString())
                    {
                        // Status 617 is logged with its message and returned as a plain
                        // unsuccessful result. The last argument is false here, unlike the default
                        // branch.
                        case "617":
                            msg = "(نام‌کاربری یا شناسه محصول صحیح نیست.)نام کاربری مجوز دسترسی به برخی از محصولات رو ندارد";
                            new ApiLogModel { Request = bargDebtVmIn, Response = Result, StatusCode = Result.StatusCode.ToString(), ErrorMessage = msg, Content =re }.InsertLog("Service Error");
                            return ServiceResult.GetUnSuccessful(msg, null, "پيام سيستم", false);
                        // Statuses 805 and 806 share one duplicate-bill message and one log entry.
                        case "806":
                        case "805":
                            msg = "شماره صورتحساب تکراری است";
                            new ApiLogModel { Request = bargDebtVmIn, Response = Result, StatusCode = Result.StatusCode.ToString(), ErrorMessage = msg, Content = re }.InsertLog("Service Error");
                            return ServiceResult.GetUnSuccessful(msg, null, "پيام سيستم", false);

                        // Any other failure is logged without an error message, and the caller
                        // gets the unhandled debt-error system message. PayCustomAsync returns
                        // that result to its caller unchanged.
                        default:
                            new ApiLogModel { Request = bargDebtVmIn, Response = Result, StatusCode = Result.StatusCode.ToString(), Content = re }.InsertLog("Service Error");
                            return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.FennodexPaymentDeptErrorUnhandled, "", "", "", true);
                    }

                }
            }
            catch (Exception ex)
            {
                // Network, serialization or logging exceptions are logged under this method's code
                // and reported as the same unhandled system message as an unknown status.
                ex.ElmahLog(1000001401);
                return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.FennodexPaymentDeptErrorUnhandled, "", "", "", true);

            }
        }

        /// <summary>
        /// Starts a wallet payment for model.BillNumber on behalf of RequestedByUsername, whose
        /// value goes into the URL path. On success the result value is the status code as a
        /// string.
        /// </summary>
        public static async Task<ServiceResult> InitPaymentAsync(PaymentVmIn model)
        {
            // The body is built outside the try. An exception while reading model here goes to the
            // caller instead of being logged and converted to a result.
            var param = new
            {
                TokenUsername = "Sample_Client",
                BillNumber = model.BillNumber.ToString()
            };
            var jsonSerialized = JsonConvert.SerializeObject(param);
            var jsonContent = new StringContent(jsonSerialized, Encoding.UTF8, "application/json");
            try
            {
                HttpClient _client = FennodexApiClientManager.RetClient();
                // The username is inserted into the path as given. For example, "user1" gives
                // ".../users/user1/init-payment".
                string _url = FennodexApiClientManager.RetBaseUrl() + $"/api/v2/bar-barg/users/{model.RequestedByUsername}/init-payment";
                HttpResponseMessage result = await _client.PostAsync(_url, jsonContent);
                if (result.IsSuccessStatusCode)
                {
                    return ServiceResult.GetSuccessful("تراکنش با موفقیت انجام شد", result.StatusCode.ToString(), "پيام سيستم");
                }
                // Casting to int before ToString gives the numeric code for every status, so
                // standard codes such as 404 match as well as custom ones such as 616. Only
                // unlisted codes read the body and log it.
                switch (((int)result.StatusCode).ToString())
                {
                    case "404":
                        return ServiceResult.GetUnSuccessful("شماره صورتحساب مورد نظر یافت نشد", result.StatusCode.ToString(), "پيام سيستم", false);

                    case "559":
                        return ServiceResult.GetUnSuccessful("خطای رخ داده در سرویس جانبی", result.StatusCode.ToString(), "پيام سيستم", false);
                    case "616":
                        return ServiceResult.GetUnSuccessful("موجودی حساب شما کافی نمی‌باشد، لطفا نسبت به افزایش موجودی حساب خود از بخش حساب شهروندی اقدام نمایید", result.StatusCode.ToString(), "پيام سيستم", false);
                    case "621":
                        return ServiceResult.GetUnSuccessful($"صورت حساب با شناسه‌های {model.BillNumber} از قبل پرداخت شده اند", result.StatusCode.ToString(), "پيام سيستم", false);
                    case "625":
                        return ServiceResult.GetUnSuccessful($"شناسه تکراری است", result.StatusCode.ToString(), "پيام سيستم", false);
                    case "795":
                        return ServiceResult.GetUnSuccessful($"درحال حاضر پرداخت امکان پذیر نمی‌باشد، مجددا تلاش کنید", result.StatusCode.ToString(), "پيام سيستم", false);
                    case "432":
                        return ServiceResult.GetUnSuccessful($"موجودی حساب شما کافی نمی باشد", result.StatusCode.ToString(), "پيام سيستم", false);
                    default:
                        // The body is read only in this branch, because the known codes already
                        // carry their own message.
                        var content = await result.Content.ReadAsStringAsync();
                        new ApiLogModel { Request = model, Response = result, StatusCode = result.StatusCode.ToString(), Content = content }.InsertLog("Service Error");
                        return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.FennodexPaymentInitErrorUnhandled, "", "", "", true);

                }
            }
            catch (Exception ex)
            {
                // An exception during the call is logged under this method's code and returned as
                // the unhandled init-error system message.
                ex.ElmahLog(1000001402);
                return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.FennodexPaymentInitErrorUnhandled, "", "", "", true);

            }
        }

        /// <summary>
        /// Confirms a started payment for the given bill number. On success it returns the response
        /// body text as the result value rather than the status code.
        /// </summary>
        public static async Task<ServiceResult> VerifyPaymentAsync(string billNumber)
        {
            try
            {
                // A null billNumber makes Trim throw here, inside the try, so it comes back as the
                // unhandled verify-error result rather than an exception. Surrounding spaces are
                // removed before sending.
                var param = new
                {
                    TokenUsername = "Sample_Client",
                    BillNumber = billNumber.Trim()

                };
                var jsonSerialized = JsonConvert.SerializeObject(param);
                var jsonContent = new StringContent(jsonSerialized, Encoding.UTF8, "application/json");
                HttpClient _client = FennodexApiClientManager.RetClient();
                string _url = FennodexApiClientManager.RetBaseUrl() + $"/api/v2/bar-barg/verify-payment";

                var response = await _client.PostAsync(_url, jsonContent);

                if (response.IsSuccessStatusCode)
                {
                    // The body is awaited inside the argument list, so it is fully read before the
                    // successful result is built.
                    return ServiceResult.GetSuccessful("تراکنش با موفقیت انجام شد", await response.Content.ReadAsStringAsync(), "پيام سيستم");
                }
                // The numeric status is matched as in InitPaymentAsync. 630, which means the
                // request was already paid, is still reported as unsuccessful.
                switch (((int)response.StatusCode).ToString())
                {
                    case "404":
                        return ServiceResult.GetUnSuccessful("در خواست مورد نظر یافت نشد", response.StatusCode.ToString(), "پيام سيستم", false);
                    case "605":
                        return ServiceResult.GetUnSuccessful("خطایی اتفاق افتاد، دوباره تلاش کنید", response.StatusCode.ToString(), "پيام سيستم", false);
                    case "630":
                        return ServiceResult.GetUnSuccessful("درخواست قبلا با موفقیت پرداخت شده است", response.StatusCode.ToString(), "پيام سيستم", false);
                    case "804":
                        return ServiceResult.GetUnSuccessful("پرداخت اولیه انجام نشده است", response.StatusCode.ToString(), "پيام سيستم", false);
                    default:
                        var content = await response.Content.ReadAsStringAsync();
                        // The trimmed string is not stored; the log keeps the billNumber exactly
                        // as the caller passed it.
                        new ApiLogModel { Request = billNumber, Response = response, StatusCode = response.StatusCode.ToString(), Content = content }.InsertLog("Service Error");
                        return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.FennodexPaymentVerifyErrorUnhandled, "", "", "", true);


                }

            }
            catch (Exception ex)
            {
                ex.ElmahLog(1000001403);
                return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.FennodexPaymentVerifyErrorUnhandled, "", "", "", true);

            }

        }

        /// <summary>
        /// Reverses a started payment for the bill number. PayCustomAsync calls this only after
        /// verification has failed.
        /// </summary>
        public static async Task<ServiceResult> ReverseInitPaymentAsync(string billNumber)
        {
            try
            {
                var param = new
                {
                    TokenUsername = "Sample_Client",
                    BillNumber = billNumber.Trim()
                };
                var jsonSerialized = JsonConvert.SerializeObject(param);
                var jsonContent = new StringContent(jsonSerialized, Encoding.UTF8, "application/json");
                HttpClient _client = FennodexApiClientManager.RetClient();
                // The request has the same shape as the verify call and differs only in its path.
                string _url = FennodexApiClientManager.RetBaseUrl() + $"/api/v2/bar-barg/reverse-init-payment";
                var response = await _client.PostAsync(_url, jsonContent);
                if (response.IsSuccessStatusCode)
                {
                    return ServiceResult.GetSuccessful("تراکنش با موفقیت انجام شد", response.StatusCode.ToString(), "پيام سيستم");
                }
                // 404 and 605 share messages with VerifyPaymentAsync. The codes from 631 to 812
                // describe bill or transaction states that block the reversal, and unlisted codes
                // are logged and returned as unhandled.
                switch (((int)response.StatusCode).ToString())
                {
                    case "404":
                        return ServiceResult.GetUnSuccessful("در خواست مورد نظر یافت نشد", response.StatusCode.ToString(), "پيام سيستم", false);
                    case "605":
                        return ServiceResult.GetUnSuccessful("خطایی اتفاق افتاد، دوباره تلاش کنید", response.StatusCode.ToString(), "پيام سيستم", false);
                    case "631":
                        return ServiceResult.GetUnSuccessful("درخواست قبلا بازپرداخت شده‌است", response.StatusCode.ToString(), "پيام سيستم", false);
                    case "783":
                        return ServiceResult.GetUnSuccessful("پرداخت ناموفق", response.StatusCode.ToString(), "پيام سيستم", false);
                    case "807":
                        return ServiceResult.GetUnSuccessful("برای این قبض پرداختی ثبت نشده است", response.StatusCode.ToString(), "پيام سيستم", false);
                    case "808":
                        return ServiceResult.GetUnSuccessful("قبض پرداخت نشده است", response.StatusCode.ToString(), "پيام سيستم", false);
                    case "809":
                        return ServiceResult.GetUnSuccessful("این قبض از قبل کنسل شده است", response.StatusCode.ToString(), "پيام سيستم", false);
                    case "810":
                        return ServiceResult.GetUnSuccessful("وضعیت تراکنش نامشخص است", response.StatusCode.ToString(), "پيام سيستم", false);
                    case "812":
                        return ServiceResult.GetUnSuccessful("تراکنش در وضعیت خریداری شده نمی باشد", response.StatusCode.ToString(), "پيام سيستم", false);
                    default:
                        // As in the other methods, only unknown statuses read the body for the log
                        // entry.
                        var content = await response.Content.ReadAsStringAsync();
                        new ApiLogModel { Request = billNumber, Response = response, StatusCode = response.StatusCode.ToString(), Content = content }.InsertLog("Service Error");
                        return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.FennodexPaymentReverseErrorUnhandled, "", "", "", true);
                }

            }
            catch (Exception ex)
            {
                ex.ElmahLog(1000001404);
                return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.FennodexPaymentReverseErrorUnhandled, "", "", "", true);

            }

        }

        /// <summary>
        /// Requests a refund for a numeric bill number, which is converted to its decimal string
        /// for the body. This method is not called by PayCustomAsync.
        /// </summary>
        public static async Task<ServiceResult> RefundInitPaymentAsync(long billNumber)
        {
            try
            {
                var param = new
                {
                    TokenUsername = "Sample_Client",
                    BillNumber = billNumber.ToString()
                };
                var jsonSerialized = JsonConvert.SerializeObject(param);
                var jsonContent = new StringContent(jsonSerialized, Encoding.UTF8, "application/json");
                HttpClient _client = FennodexApiClientManager.RetClient();
                // The request goes to this exact path, spelling included, under the base URL.
                string _url = FennodexApiClientManager.RetBaseUrl() + $"/api/v2/bar-barg/refound-payment";
                HttpResponseMessage response = await _client.PostAsync(_url, jsonContent);
                if (response.IsSuccessStatusCode)
                {
                    // Unlike the other payment methods, this one returns the HttpStatusCode enum
                    // value itself as the result value, not a string.
                    return ServiceResult.GetSuccessful("تراکنش با موفقیت انجام شد", response.StatusCode, "پيام سيستم");

                }
                // The code list matches ReverseInitPaymentAsync except that 811 replaces 812.
                switch (((int)response.StatusCode).ToString())
                {
                    case "404":
                        return ServiceResult.GetUnSuccessful("در خواست مورد نظر یافت نشد", response.StatusCode, "پيام سيستم", false);
                    case "605":
                        return ServiceResult.GetUnSuccessful("خطایی اتفاق افتاد، دوباره تلاش کنیددر خواست مورد نظر یافت نشد", response.StatusCode, "پيام سيستم", false);
                    case "631":
                        return ServiceResult.GetUnSuccessful("درخواست قبلا بازپرداخت شده‌است", response.StatusCode, "پيام سيستم", false);
                    case "783":
                        return ServiceResult.GetUnSuccessful("پرداخت ناموفق", response.StatusCode, "پيام سيستم", false);
                    case "807":
                        return ServiceResult.GetUnSuccessful("برای این قبض پرداختی ثبت نشده است", response.StatusCode, "پيام سيستم", false);
                    case "808":
                        return ServiceResult.GetUnSuccessful("قبض پرداخت نشده است", response.StatusCode, "پيام سيستم", false);
                    case "809":
                        return ServiceResult.GetUnSuccessful("این قبض از قبل کنسل شده است", response.StatusCode, "پيام سيستم", false);
                    case "810":
                        return ServiceResult.GetUnSuccessful("وضعیت تراکنش نامشخص است", response.StatusCode, "پيام سيستم", false);
                    case "811":
                        return ServiceResult.GetUnSuccessful("تراکنش در وضعیت نایید شده نمی باشد", response.StatusCode, "پيام سيستم", false);
                    default:
                        var content = await response.Content.ReadAsStringAsync();
                        // The logged request is the long bill number, which is stored without
                        // conversion.
                        new ApiLogModel { Request = billNumber, Response = response, StatusCode = response.StatusCode.ToString(), Content = content }.InsertLog("Service Error");
                        return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.FennodexPaymentRefundErrorUnhandled, "", "", "", true);

                }

            }
            catch (Exception ex)
            {
                ex.ElmahLog(1000001405);
                return ServiceResult.GetUnSuccessfulSystemMessage(FennodexSmsMessagesEnums.FennodexPaymentRefundErrorUnhandled, "", "", "", true);

            }

        }


        #endregion

        #region my-fennodex-bar-barg

        /// <summary>
        /// Fetches one page of bill records, using take and skip for paging and filtering by
        /// bill-date and create-date ranges, plate and bill number. There is no try, so network or
        /// JSON errors reach the caller. A non-success status returns null.
        /// </summary>
        public static async Task<List<FennodexBillingLog>> TransactionsListAsync(string fromDate, string toDate, string minCreateDate, string maxCreateDate, int skip, int take, string plateNo = "", string billNumber = "")
        {
            HttpClient _client = FennodexApiClientManager.RetClient();
            // Every filter goes into the query string as given, so callers must pass values
            // already valid there. Empty defaults send the parameter with no value.
            string _url = FennodexApiClientManager.RetBaseUrl() + $"/api/v2/bar-barg?Take={take}&Skip={skip}&MinBillDate={fromDate}&MaxBillDate={toDate}&TokenUsername=sample_client&plateNo={plateNo}&billNumber={billNumber}&MinCreateDate={minCreateDate}&MaxCreateDate={maxCreateDate}";
            Uri _uri = new Uri(_url);
            var response = await _client.GetAsync(_uri);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadAsStringAsync();
                var result = JsonConvert.DeserializeObject<List<FennodexBillingLog>>(data.ToString());
                return result;
            }
            // A null result means a non-success status. An empty list means the server returned no
            // records.
            return null;
        }

        /// <summary>
        /// Counts bill records for the same kind of filters, plus done and canceled flags sent as
        /// lowercase "true" or "false".
        /// </summary>
        public static async Task<int> TransactionsCountAsync(string fromDate, string toDate, string plateNo = "", bool isDone = true, bool isCanceled = false, string minCreateDate = "", string maxCreateDate = "")
        {
            HttpClient _client = FennodexApiClientManager.RetClient();
            // The flags are written out as literal lowercase text rather than through
            // bool.ToString, which would give "True" or "False".
            string _url = FennodexApiClientManager.RetBaseUrl() + $"/api/v2/bar-barg/count?MinBillDate={fromDate}&MaxBillDate={toDate}&TokenUsername=sample_client&plateNo={plateNo}&IsDone={(isDone == true ? "true" : "false")}&IsCanceled={(isCanceled == true ? "true" : "false")}&MinCreateDate={minCreateDate}&MaxCreateDate={maxCreateDate}";
            Uri _uri = new Uri(_url);
            var response = await _client.GetAsync(_uri);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadAsStringAsync();
                // The body must be a bare JSON number. Anything else makes DeserializeObject
                // throw, which this method does not catch.
                var result = JsonConvert.DeserializeObject<int>(data.ToString());
                return result;
            }
            // 0 is returned both for a non-success status and for a real count of zero.
            return 0;
        }

        #endregion
        /// <summary>
        /// Charges a wallet for one transaction by chaining the remote calls in order: register
        /// debt, init payment, verify. A failed verification triggers a reverse of the init.
        /// transactionId is used as the bill number in every step, so all calls refer to the same
        /// bill.
        /// </summary>
        public static async Task<ServiceResult> PayCustomAsync(long transactionId, long price_rial, string requestByUserName, string requestByUserNationCode, string transactionDescriptin, long? plateNo = null)
        {

            try
            {
                var db = DbInstance;


                //  ردیف 21 دستورالعمل ثبت و نگه داری صورتحساب


                var decreaseByUser = new PaymentDebtVmInModel
                {
                    Amount = Math.Abs(price_rial),
                    BillNumber = transactionId,
                    BillDate = DateTime.Now,
                    TokenUsername = "sample_client",
                    Description = transactionDescriptin + " در تاریخ : " +DateTimeExtensions.ToShamsiShortDateString(DateTime.Now),
                    Plate = plateNo?? 119911199
                };

                // The debt model uses the absolute price, so -5000 and 5000 both register 5000.
                // Its description ends with today's date in short Shamsi form, and a null plateNo
                // becomes a fixed default.
                var registerDeptResult = await RegisterDeptAsync(decreaseByUser);

                // When the debt step reports UnhandledError, its result is returned to the caller
                // unchanged and the payment is not started.
                if (registerDeptResult.UnhandledError)
                {
                    return registerDeptResult;
                }
                else if (registerDeptResult.IsSuccessful)
                {

                    //  ردیف 1 دستورالعمل ثبت اولیه تراکنش پرداخت از کیف پول الکترونیک شهروندی


                    var initPaymentModel = new PaymentVmIn
                    {
                        BillNumber = transactionId.ToString(),
                        NationalCode = requestByUserNationCode,
                        RequestedByUsername = requestByUserName
                    };

                    // The init step runs only after a successful debt registration. The national
                    // code is set on the model, but only the bill number and username are read by
                    // InitPaymentAsync.
                    var initPaymentResult = await FennodexPaymentService.InitPaymentAsync(initPaymentModel);

                    if (initPaymentResult.UnhandledError)
                    {
                        return initPaymentResult;
                    }
                    else if (initPaymentResult.IsSuccessful)
                    {


                        //  ردیف 9 دستورالعمل تایید پرداخت از کیف پول الکترونیک شهروندی بار بر


                        var verifyData = new
                        {
                            BillNumber = transactionId.ToString()
                        };

                        // The anonymous object only holds the string form of transactionId. The
                        // same value is passed on to the reverse call below.
                        var verifyResult = await FennodexPaymentService.VerifyPaymentAsync(verifyData.BillNumber);


                        // Only a successful verification returns directly. Every verify failure,
                        // including an unhandled one, leads on to the reverse step.
                        if (verifyResult.IsSuccessful)
                        {
                            return verifyResult;

                        }

                        //  ردیف 15 دستور العمل بازگشت پرداخت از حساب کیف پول الکترونیک شهروندی


                        var reverseInitPayment = await FennodexPaymentService.ReverseInitPaymentAsync(verifyData.BillNumber);

                        // An unhandled reverse error is passed up as is, so the caller cannot tell
                        // from this result that verification had failed first.
                        if (reverseInitPayment.UnhandledError)
                        {
                            return reverseInitPayment;
                        }
                        // Reaching here means the debt and init succeeded but verification failed.
                        // The numeric return values tell the failure paths apart: 8 means the init
                        // was reversed, 9 means the reversal was refused with a known code, and 10
                        // means init was refused with a known code.
                        if (reverseInitPayment.IsSuccessful)
                        {
                            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, 8, "پيام سيستم", false);
                        }

                        return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, 9, "پيام سيستم", false);

                    }

                    return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, 10, "پيام سيستم", false);


                }

                // The debt step failed with a known code, so its message and return value are
                // passed on with a fixed title.
                return ServiceResult.GetUnSuccessful(registerDeptResult.Message, registerDeptResult.ReturnValue, "پيام سيستم", false);


            }
            catch (Exception ex)
            {
                // An exception thrown outside the callees' own try blocks is logged here and
                // returned as a generic deduction-failed message with false as the last argument.
                ex.ElmahLog(1000001406);
                return ServiceResult.GetUnSuccessful("کسر از حساب انجام نشد", null, "پيام سيستم", false);

            }


        }
    }
}
