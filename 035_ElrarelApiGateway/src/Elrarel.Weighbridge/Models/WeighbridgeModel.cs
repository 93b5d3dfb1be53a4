/*
 * Carries one weighing's fields and checks them against their data annotations. Validate gathers
 * every failed rule into a list instead of throwing, and an empty list means the model passed.
 * Only PlateNo, DriverNationalCode, DriverMobileNumber and Vin carry rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Weighbridge.Models
{
    /// <summary>One weighing sent by a weighing centre (PWeighbridge/Add, WeighbridgeV2/Add).</summary>
    public class WeighbridgeModel
    {
        public string RequestByUserName { get; set; }
        public int CenterWeighingCode { get; set; }
        public DateTime WeighingDateTime { get; set; }
        public int VehicleClassId { get; set; }
        /// <summary>
        /// RegularExpressionAttribute needs the whole string to match, so exactly nine digits pass.
        /// For example "123456789" passes and "1234567890" fails. Without RegexOptions.ECMAScript,
        /// \d also accepts non-Latin Unicode digits.
        /// </summary>
        [Required(ErrorMessage = "پلاک خودرو را وارد نمایید")]
        [RegularExpression(@"\d{9}", ErrorMessage = "فرمت پلاک اشتباه است")]
        public string PlateNo { get; set; }
        public string DriverName { get; set; }
        [Required(ErrorMessage = "کد ملی راننده را وارد نمایید")]
        [RegularExpression(@"\d{10}", ErrorMessage = "فرمت کدملی اشتباه است")]
        public string DriverNationalCode { get; set; }
        /// <summary>
        /// Not Required, and RegularExpressionAttribute treats null or empty as valid, so the
        /// number may be omitted. When given, it must be 10 or 11 Latin digits.
        /// </summary>
        [RegularExpression("[0-9]{10,11}", ErrorMessage = " شماره موبایل  را بررسی نمایید")]
        public string DriverMobileNumber { get; set; }
        public string CompanyName { get; set; }
        public int? TotalWeight { get; set; }
        public int WeighbridgeCarryTypeId { get; set; }
        public string OriginAddress { get; set; }
        public string DestinationAddress { get; set; }
        public int? Overload { get; set; }
        public bool? ViolatingWeight { get; set; }
        /// <summary>
        /// Required also rejects empty and whitespace-only strings, so a VIN must be 15 to 17 ASCII
        /// letters or digits.
        /// </summary>
        [Required(ErrorMessage = "شماره وین را وارد نمایید")]
        [RegularExpression("[a-zA-Z0-9]{15,17}", ErrorMessage = "فرمت وین اشتباه است")]
        public string Vin { get; set; }
        public decimal? OriginLat { get; set; }
        public decimal? OriginLong { get; set; }
        public decimal? DestinationLat { get; set; }
        public decimal? DestinationLong { get; set; }

        public List<ValidationResult> Validate()
        {
            var context = new ValidationContext(this, null, null);
            var results = new List<ValidationResult>();
            // The final true makes every attribute run; with false, only the Required checks would
            // be evaluated.
            Validator.TryValidateObject(this, context, results, true);
            return results;
        }
    }
}
