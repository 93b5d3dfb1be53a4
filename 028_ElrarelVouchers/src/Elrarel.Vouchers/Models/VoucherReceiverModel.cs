/*
 * Holds one receiver of a voucher, with the same checks as the sender fields of VoucherModel. Its
 * attributes run only when VoucherModel.Validate validates it, and null values pass every rule
 * here.
 */
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Vouchers.Models
{
    /// <summary>گیرنده (مقصد) یک باربرگ: یک ردیف VoucherRecivers</summary>
    public class VoucherReceiverModel
    {
        public string ReceiverName { get; set; }

        /// <summary>
        /// Ten or eleven digits over the whole value; null or empty text passes.
        /// </summary>
        [RegularExpression("[0-9]{10,11}", ErrorMessage = @"کد ملی / شناسه ملی گیرنده را بررسی نمایید")]
        public string ReceiverNationalCode { get; set; }

        [RegularExpression("[0-9]{10,11}", ErrorMessage = @"شماره موبایل گیرنده را بررسی نمایید")]
        public string ReceiverMobile { get; set; }

        public string ReceiverPhone { get; set; }

        public string ReceiverAddress { get; set; }

        [RegularExpression("[0-9]{10}", ErrorMessage = @"کد پستی گیرنده را بررسی نمایید")]
        public string ReceiverPostalCode { get; set; }

        /// <summary>
        /// Null passes; 0 or a negative id fails.
        /// </summary>
        [Range(1, int.MaxValue, ErrorMessage = @"منطقه گیرنده را انتخاب نمایید")]
        public int? ReceiverRegionId { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = @"معبر گیرنده را انتخاب نمایید")]
        public int? ReceiverStreetId { get; set; }

        /// <summary>
        /// Only 1, 2 or null are accepted.
        /// </summary>
        [Range(1, 2, ErrorMessage = @"نوع شخصیت گیرنده را انتخاب نمایید")]
        public int? ReciverPersonalityId { get; set; }

        public decimal? ReceiverlocationLat { get; set; }

        public decimal? ReceiverlocationLong { get; set; }
    }
}
