using Elrarel.Share.Extensions;
using System;
using System.Configuration;
using System.Linq;

namespace Elrarel.Web.Share.Financial
{
    /// <summary>
    /// شناسه قبض و شناسه پرداخت به روش یکسان بانک ها (طرح هماهنگ پرداخت الکترونیکی قبوض):
    /// شناسه قبض = کد پرونده (8 رقم) + کد شرکت (3 رقم، appSetting Bill_CompanyCode) + نوع خدمت (6: عوارض شهرداری) + رقم کنترل؛
    /// شناسه پرداخت = مبلغ به هزار ریال + رقم آخر سال + ماه (2 رقم) + رقم کنترل خود آن + رقم کنترل شناسه قبض و پرداخت با هم.
    /// رقم کنترل: مجموع ارقام از راست با ضریب های 2 تا 7 (چرخشی)، باقیمانده بر 11؛ 0 و 1 رقم 0 و بقیه 11 منهای باقیمانده.
    /// </summary>
    public static class BillGenerator
    {
        private const string MunicipalityServiceType = "6";

        /// <summary>
        /// سریال فیش: کد پرونده و رقم کنترل آن
        /// </summary>
        public static string GnerateBillSerial(string fileCode)
        {
            return fileCode + controlDigit(fileCode);
        }

        public static string GenerateBillId(string fileCode)
        {
            var companyCode = (ConfigurationManager.AppSettings["Bill_CompanyCode"] ?? "").PadLeft(3, '0');
            var billId = fileCode.PadLeft(8, '0') + companyCode + MunicipalityServiceType;
            return billId + controlDigit(billId);
        }

        public static string GeneratePayId(long amount, string billId)
        {
            var today = DateTime.Now;
            var payId = (amount / 1000).ToString() + (today.ToShamsiYear() % 10) + today.ToShamsiMonth().ToString("00");
            payId = payId + controlDigit(payId);
            return payId + controlDigit(billId + payId.TrimStart('0'));
        }

        private static int controlDigit(string digits)
        {
            var sum = digits.Reverse().Select((digit, index) => (digit - '0') * (index % 6 + 2)).Sum();
            var remainder = sum % 11;
            return remainder < 2 ? 0 : 11 - remainder;
        }
    }
}
