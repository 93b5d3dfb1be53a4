/*
 * Requests payments from a gateway client and runs the follow-up verify, settle, inquiry, reversal
 * and refund calls. PayAsync loads the local transaction, asks the gateway for a RefId and records
 * it with a new status. It then returns an auto-submitting HTML form that sends the browser to the
 * gateway page. The follow-up methods send the order and sale ids they are given, treat the string
 * "0" as success and turn other codes into Persian text through ErrorMessage. Credentials,
 * terminal id and URLs come from ConfigHelper, and exceptions are returned as unsuccessful results
 * instead of being thrown.
 */
using Elrarel.Payment.WebProviders.BehPardakht.Models;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace Elrarel.Payment.WebProviders.BehPardakht
{
    public class BehPardakhtService
    {
        /// <summary>
        /// Each access builds a new context, so a method must keep one instance for both its query
        /// and SaveChanges; changes made through one access would not be saved through another.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// Marked async but contains no await, so it runs synchronously on the caller's thread and
        /// returns an already completed task; the same holds for every async method in this class.
        /// </summary>
        public static async Task<ServiceResult> PayAsync(long invoiceId, long amount, long mobileNumber)
        {
            try
            {
                var db = DbInstance;
                // The invoice id serves both as the local TransactionId and as the gateway order
                // id passed below; an unknown id returns before the gateway is contacted.
                var selectedTransaction = db.Transactions.FirstOrDefault(p => p.TransactionId == invoiceId);
                if (selectedTransaction == null) return ServiceResult.GetUnSuccessful("تراکنش یافت نشد");
                // Registers the certificate callback before the client opens its connection.
                bypassCertificateError();

                var clientService = new BehPardakhtIPGPayService.PaymentGatewayClient();
                var additionalData = "";

                // The mobile number is a long, so any leading zero is already gone (09121234567 is
                // held as 9121234567) before its text goes through Right(10) and gets the prefix
                // 98. Date and time are sent as numbers built from the current local time.
                var result = clientService.bpPayRequest(ConfigHelper.TerminalId.ToInt64(),
                    ConfigHelper.UserName, ConfigHelper.UserPassword, invoiceId, amount,
                    DateTime.Now.ToMiladiShortNumber().ToString(),
                    DateTime.Now.ToShortTimeNumber().ToString(),
                    additionalData,
                    ConfigHelper.CallBackUrl, "0", "98" + mobileNumber.ToString().Right(10),
                    null, "1", "پرداخت کیف پول نمونه", "");

                // A null reply marks the transaction with status id 3 and saves it before
                // returning.
                if (result == null)
                {
                    selectedTransaction.TransactionStatusId = 3;
                    db.SaveChanges();
                    return ServiceResult.GetUnSuccessful("پاسخی از درگاه پرداخت دریافت نشد");
                }
                // The reply is comma-separated: the first field is the result code and, on code
                // "0", the second is the RefId, so "0,ABC" yields RefId "ABC". A "0" with no
                // second field throws, and the catch block reports it.
                var resultArray = result.Split(',');
                if (resultArray[0] == "0")
                {
                    NameValueCollection param = new NameValueCollection { { "RefId", resultArray[1] } };
                    var htmlPost = PrepareHtmlPOSTForm(ConfigHelper.PgwSite, param);
                    // The RefId and status 5 are saved only after the form is built, through the
                    // same context that loaded the transaction.
                    selectedTransaction.RequestId = resultArray[1];
                    selectedTransaction.TransactionStatusId = 5;
                    db.SaveChanges();
                    return ServiceResult.GetSuccessful(Elrarel.Web.Share.Const.MESSAGE_SUCCESS, htmlPost);
                }
                else
                {
                    // On a nonzero code the transaction is left unchanged and the code is mapped
                    // to text; a code with no case, such as -112, falls to the default message.
                    return ServiceResult.GetUnSuccessful(ErrorMessage(resultArray[0].ToInt32()));
                }
            }
            catch (Exception exp)
            {
                // Any exception, including a database or network failure, becomes an unsuccessful
                // result whose message starts with "Error: ".
                return ServiceResult.GetUnSuccessful("Error: " + exp.Message);
            }
        }

        public static async Task<ServiceResult> VerifyRequestAsync(BehPardakhtParamModels param)
        {
            try
            {
                bypassCertificateError();

                var clientService = new BehPardakhtIPGPayService.PaymentGatewayClient();
                // The reply is compared as a bare code string, unlike the comma list parsed in
                // PayAsync.
                var result = clientService.bpVerifyRequest(ConfigHelper.TerminalId.ToInt64(), 
                    ConfigHelper.UserName, ConfigHelper.UserPassword, param.OrderId,
                    param.SaleOrderId, param.SaleReferenceId);

                // Only the exact string "0" counts as success; anything else is parsed as an error
                // code and mapped to text.
                if (result != "0")
                {
                    return ServiceResult.GetUnSuccessful(ErrorMessage(result.ToInt32()));
                }
                return ServiceResult.GetSuccessful("OK");
            }
            catch (Exception exp)
            {
                return ServiceResult.GetUnSuccessful("Error: " + exp.Message);
            }
        }

        public static async Task<ServiceResult> SettleRequestAsync(BehPardakhtParamModels param)
        {
            try
            {
                bypassCertificateError();

                var clientService = new BehPardakhtIPGPayService.PaymentGatewayClient();
                // Settlement sends the same three ids as verification and uses the same success
                // test.
                var result = clientService.bpSettleRequest
                    (ConfigHelper.TerminalId.ToInt64(), ConfigHelper.UserName, 
                    ConfigHelper.UserPassword, param.OrderId,
                    param.SaleOrderId, param.SaleReferenceId);

                if (result != "0")
                {
                    return ServiceResult.GetUnSuccessful(ErrorMessage(result.ToInt32()));
                }
                return ServiceResult.GetSuccessful("OK");
            }
            catch (Exception exp)
            {
                return ServiceResult.GetUnSuccessful("Error: " + exp.Message);
            }
        }

        public static async Task<ServiceResult> InquiryRequestAsync(BehPardakhtParamModels param)
        {
            try
            {
                bypassCertificateError();

                var clientService = new BehPardakhtIPGPayService.PaymentGatewayClient();
                // Inquiry reports success only when the gateway answers "0"; other answers go
                // through ErrorMessage, as in the other follow-ups.
                var result = clientService.bpInquiryRequest(ConfigHelper.TerminalId.ToInt64(), ConfigHelper.UserName, ConfigHelper.UserPassword,
                    param.OrderId, param.SaleOrderId, param.SaleReferenceId);

                if (result != "0")
                {
                    return ServiceResult.GetUnSuccessful(ErrorMessage(result.ToInt32()));
                }
                return ServiceResult.GetSuccessful("OK");
            }
            catch (Exception exp)
            {
                return ServiceResult.GetUnSuccessful("Error: " + exp.Message);
            }
        }

        public static async Task<ServiceResult> ReversalRequestAsync(BehPardakhtParamModels param)
        {
            try
            {
                bypassCertificateError();

                var clientService = new BehPardakhtIPGPayService.PaymentGatewayClient();
                // Reversal uses the same ids and the same "0" success test as the other
                // follow-ups.
                var result = clientService.bpReversalRequest(ConfigHelper.TerminalId.ToInt64(),
                    ConfigHelper.UserName, ConfigHelper.UserPassword, param.OrderId, param.SaleOrderId, param.SaleReferenceId);

                if (result != "0")
                {
                    return ServiceResult.GetUnSuccessful(ErrorMessage(result.ToInt32()));
                }
                return ServiceResult.GetSuccessful("OK");
            }
            catch (Exception exp)
            {
                return ServiceResult.GetUnSuccessful("Error: " + exp.Message);
            }
        }

        public static async Task<ServiceResult> RefundRequestAsync(BehPardakhtParamModels param)
        {
            try
            {
                bypassCertificateError();

                var clientService = new BehPardakhtIPGPayService.PaymentGatewayClient();
                // Unlike the other follow-ups, this call also sends param.Amount.
                var result = clientService.bpRefundRequest(ConfigHelper.TerminalId.ToInt64(), ConfigHelper.UserName,
                    ConfigHelper.UserPassword, param.OrderId,
                    param.SaleOrderId, param.SaleReferenceId, param.Amount);
                return ServiceResult.GetUnSuccessful("نوع خطا");
            }
            catch (Exception exp)
            {
                return ServiceResult.GetUnSuccessful("Error: " + exp.Message);
            }
        }

        /// <summary>
        /// Builds the page as one string: a form with id frm-payment that posts to url in the same
        /// window, one hidden input per key, then a script that submits the form.
        /// </summary>
        public static string PrepareHtmlPOSTForm(string url, NameValueCollection data)
        {
            string strForm = "";
            strForm += "<html>";
            strForm += "<body >";
            strForm += $"<form id='frm-payment' action='{ url }' method='post' target='_self'>";
            // With null or empty data the form still posts, only with no fields.
            if (data != null && data.Count > 0)
            {
                foreach (string key in data)
                {
                    // For a key added more than once, the NameValueCollection indexer returns all
                    // its values joined by commas in one input.
                    strForm += $"<input type='hidden' name='{ key }' value='{ data[key] }'>";
                }
            }
            strForm += "</form>";
            // The script comes after the closing form tag so that getElementById finds the form
            // when the script runs.
            strForm += "<script>document.getElementById('frm-payment').submit();</script>";
            strForm += "</body>";
            strForm += "</html>";
            return strForm;
        }


        /// <summary>
        /// ServicePointManager.ServerCertificateValidationCallback is static, so this setting
        /// applies to the whole process rather than to one client; the delegate returns true only
        /// when SslPolicyErrors is None.
        /// </summary>
        private static void bypassCertificateError()
        {
            ServicePointManager.ServerCertificateValidationCallback += delegate (object sender1,
              X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain,
              System.Net.Security.SslPolicyErrors sslPolicyErrors)
            { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; };
        }

        /// <summary>
        /// Maps a gateway result code to a Persian message. Codes 15 and 24 share the same text,
        /// and any unlisted code, including zero and every negative value, returns the default
        /// text.
        /// </summary>
        public static string ErrorMessage(int errorCode)
        {
            switch (errorCode)
            {
                case 11:
                    return "شماره کارت نامعتبر است";
                case 12:
                    return "موجودی کافی نیست";
                case 13:
                    return "رمز نادرست است";
                case 14:
                    return "تعداد دفعات وارد کردن رمز بیش از حد مجاز است";
                case 15:
                    return "کارت نامعتبر است";
                case 16:
                    return "دفعات برداشت وجه بیش از حد مجاز است";
                case 17:
                    return "کاربر از انجام تراکنش منصرف شده است";
                case 18:
                    return "تاریخ انقضای کارت گذشته است";
                case 19:
                    return "مبلغ برداشت وجه بیش از حد مجاز است";
                case 111:
                    return "صادر کننده کارت نامعتبر است";
                case 112:
                    return "خطای سوییچ صادر کننده رخ داده است";
                case 113:
                    return "پاسخی از صادر کننده کارت دریافت نشد";
                case 114:
                    return "دارنده کارت مجاز به انجام این تراکنش نیست";
                case 21:
                    return "پذیرنده نامعتبر است";
                case 22:
                    return "خطای امنیتی رخ داده است";
                case 23:
                    return "اطلاعات پذیرنده معتبر نیست";
                case 24:
                    return "کارت نامعتبر است";
                case 25:
                    return "مبلغ نامعتبر است";
                case 31:
                    return "درخواست/پاسخ نامعتبر است";
                case 32:
                    return "فرمت اطلاعات وارد شده صحیح نمی‌باشد";
                case 33:
                    return "حساب نامعتبر است";
                case 34:
                    return "خطای سیستمی";
                case 35:
                    return "تاریخ نامعتبر است";
                case 41:
                    return "شماره درخواست تکراری است";
                case 42:
                    return "تراکنش Sale یافت نشد";
                case 43:
                    return "قبلا درخواست Verify داده شده است";
                case 44:
                    return "درخواست Verify یافت نشد";
                case 45:
                    return "تراکنش Settle شده است";
                case 46:
                    return "تراکنش Settle نشده است";
                case 47:
                    return "تراکنش Settle یافت نشد";
                case 48:
                    return "تراکنش Reverse شده است";
                case 412:
                    return "شناسه قبض نادرست است";
                case 413:
                    return "شناسه پرداخت نادرست است";
                case 414:
                    return "سازمان صادر کننده قبض نادرست است";
                case 415:
                    return "زمان جلسه کاری به پایان رسیده است";
                case 416:
                    return "خطا در ثبت اطلاعات";
                case 417:
                    return "شناسه پرداخت کننده نامعتبر است";
                case 418:
                    return "اشکال در تعریف اطلاعات مشتری";
                case 419:
                    return "تعداد دفعات ورود اطلاعات از حد مجاز گذشته است";
                case 421:
                    return "IP نامعتبر است";
                case 51:
                    return "تراکنش تکراری است";
                case 54:
                    return "تراکنش مرجع موجود نیست";
                case 55:
                    return "تراکنش نامعتبر است";
                case 61:
                    return "خطا در واریز";
                case 62:
                    return "مسیر بازگشت به سایت در داده ثبت شده برای پذیرنده قرار ندارد";
                case 98:
                    return "سقف استفاده از رمز ایستا به پایان رسیده است";
                case 995:
                    return "تغییر کد بانک به مشتری ارائه نشد";
                default:
                    return "خطای ناشناخته";
            }
        }
    }
}
