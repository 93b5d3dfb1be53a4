/*
 * Carries one voucher request and checks it with data annotations. Validate runs the attributes on
 * this object and then on each receiver, and turns every failure into an ErrorMessageViewModel
 * with code 606. The regular expressions and ranges accept null. As a result, only
 * DriverNationalCode and PlateNo, whose default 0 lies outside its range, must be supplied.
 */
using Elrarel.Models.Core;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Vouchers.Models
{
    /// <summary>
    /// درخواست صدور باربرگ (وب، اپلیکیشن، شرکت ها): VoucherService.SaveAsync آن را در VoucherInformations و گیرندگانش را در VoucherRecivers ثبت می کند.
    /// </summary>
    public class VoucherModel
    {
        /// <summary>
        /// Exactly nine digits are accepted: 123456789 passes, while 12345678 or an unset plate (0)
        /// fails.
        /// </summary>
        [Range(100000000, 999999999, ErrorMessage = @"فرمت پلاک اشتباه است")]
        public int PlateNo { get; set; }

        /// <summary>
        /// Required rejects null, empty and whitespace text. The pattern must match the whole
        /// value, so only exactly ten digits pass.
        /// </summary>
        [Required(ErrorMessage = @"کد ملی راننده را وارد نمایید")]
        [RegularExpression("[0-9]{10}", ErrorMessage = @"کد ملی راننده را بررسی نمایید")]
        public string DriverNationalCode { get; set; }

        public string SenderName { get; set; }

        /// <summary>
        /// Ten or eleven digits, matched against the whole string; a null or empty value passes.
        /// </summary>
        [RegularExpression("[0-9]{10,11}", ErrorMessage = @"کد ملی / شناسه ملی فرستنده را بررسی نمایید")]
        public string SenderNationalCode { get; set; }

        [RegularExpression("[0-9]{10,11}", ErrorMessage = @"شماره موبایل فرستنده را بررسی نمایید")]
        public string SenderMobile { get; set; }

        public string SenderPhone { get; set; }

        public string SenderAddress { get; set; }

        [RegularExpression("[0-9]{10}", ErrorMessage = @"کد پستی فرستنده را بررسی نمایید")]
        public string SenderPostalCode { get; set; }

        /// <summary>
        /// Range on a nullable id: null passes, while 0 or a negative id fails.
        /// </summary>
        [Range(1, int.MaxValue, ErrorMessage = @"منطقه فرستنده را انتخاب نمایید")]
        public int? SenderRegionId { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = @"معبر فرستنده را انتخاب نمایید")]
        public int? SenderStreetId { get; set; }

        /// <summary>
        /// Only 1 or 2 pass, and null passes too.
        /// </summary>
        [Range(1, 2, ErrorMessage = @"نوع شخصیت فرستنده را انتخاب نمایید")]
        public int? SenderPeronalityId { get; set; }

        public decimal? SenderlocationLat { get; set; }

        public decimal? SenderlocationLong { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = @"نوع کالا را انتخاب نمایید")]
        public int? GoodTypeId { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = @"وزن بار را انتخاب نمایید")]
        public int? WeightId { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = @"نوع بسته بندی را انتخاب نمایید")]
        public int? PackingId { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = @"تعداد بسته را بررسی نمایید")]
        public int? PackageCount { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = @"زمان شروع را انتخاب نمایید")]
        public int? StartTimeId { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = @"زمان پایان را انتخاب نمایید")]
        public int? EndTimeId { get; set; }

        /// <summary>کد رهگیری توزین (Weighbridges.WeighbridgeId)</summary>
        public int? WeighbridgeTrackingCode { get; set; }

        public string RequestedByUserName { get; set; }

        [RegularExpression("[0-9]{10,11}", ErrorMessage = @"شماره موبایل درخواست کننده را بررسی نمایید")]
        public string RequestedByMobileNumber { get; set; }

        public List<VoucherReceiverModel> Receivers { get; set; }

        /// <summary>
        /// validate all fields, and those of each receiver
        /// </summary>
        /// <returns>the validation errors, empty if valid</returns>
        public List<ErrorMessageViewModel> Validate()
        {
            var results = new List<ValidationResult>();
            // With validateAllProperties set to true, every attribute runs, not only Required.
            // Failures collect in results.
            Validator.TryValidateObject(this, new ValidationContext(this, null, null), results, validateAllProperties: true);

            // TryValidateObject does not descend into the Receivers list, so each receiver is
            // validated here into the same results list. A null list or a null entry adds no
            // errors.
            if (Receivers != null)
            {
                foreach (var receiver in Receivers)
                {
                    if (receiver != null)
                        Validator.TryValidateObject(receiver, new ValidationContext(receiver, null, null), results, validateAllProperties: true);
                }
            }

            // Every message gets the same code 606, so callers can tell errors apart only by their
            // text. Receiver errors follow the sender errors and carry no receiver index, so two
            // bad receivers can produce identical messages.
            List<ErrorMessageViewModel> result = new List<ErrorMessageViewModel>();
            foreach (var vr in results)
            {
                result.Add(new ErrorMessageViewModel
                {
                    ErrorCode = 606,
                    ErrorMessage = vr.ErrorMessage
                });
            }

            return result;
        }
    }
}
