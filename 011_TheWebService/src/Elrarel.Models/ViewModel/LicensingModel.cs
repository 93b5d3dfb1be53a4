/*
 * Holds the fields of a licensing application: fleet, owner, contact, bank account and insurance.
 * Each field is guarded by DataAnnotations attributes. Validate runs every attribute in one pass
 * and turns each failure into an error entry with code 606. Three regex shapes recur: a not-blank
 * pattern for free text, a positive-integer pattern for int selections, and fixed-length digit
 * patterns for codes. Callers read a null return as success and a list as the messages to show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Elrarel.Models.Core;

namespace Elrarel.Web.Controllers.Model
{
    public class LicensingModel
    {

        public int LicensingId { get; set; }



        /// <summary>
        /// The pattern ^(?!\s*$).+ refuses values made only of whitespace.
        /// RegularExpressionAttribute demands that the match cover the whole value, and . stops at
        /// a line break, so a value holding a line break also fails. Null and empty strings pass
        /// the regex and are caught by Required instead.
        /// </summary>
        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @" شماره موتور را بررسی نمایید")]
        [Required(ErrorMessage = @" ظرفیت را مجدد وارد نمایید")]
        public string Capacity { get; set; }

        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @"شماره بیمه")]
        [Required(ErrorMessage = @" شماره بیمه را مجدد وارد نمایید")]
        public string InsuranceNumber { get; set; }

        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @"تاریخ بیمه")]
        [Required(ErrorMessage = @" تاریخ بیمه را مجدد وارد نمایید")]
        public string InsuranceDate { get; set; }

        public string TechnicalDiagnosisCardNumber { get; set; }


        public string TechnicalDiagnosisCardDate { get; set; }

        public int CarHashAICard { get; set; }


        /// <summary>
        /// Required can never fail on an int, so the regex does the real check. The value is turned
        /// into text and must be a positive number: 0, the default when nothing is chosen, gives
        /// "0" and fails; -3 fails; 7 passes. Every int selection below uses the same pairing.
        /// </summary>
        [RegularExpression(@"^[1-9][0-9]*$", ErrorMessage = @"نوع ناوگان را مجدد انتخاب نمایید")]
        [Required(ErrorMessage = @" نوع ناوگان را مجدد انتخاب نمایید")]
        public int FleetTypeId { get; set; }

        [RegularExpression(@"^[1-9][0-9]*$", ErrorMessage = @"کاربری ناوگان را مجدد انتخاب نمایید")]
        [Required(ErrorMessage = @" کاربری ناوگان را مجدد انتخاب نمایید")]
        public int NavyControl { get; set; }


        [RegularExpression(@"^[1-9][0-9]*$", ErrorMessage = @"نوع مالکیت را مجدد انتخاب نمایید")]
        [Required(ErrorMessage = @"نوع مالکیت رو انتخاب نمایید")]
        public int OwnerShipType { get; set; }

        /// <summary>
        /// ^[0-9]{10} has no closing anchor, but the attribute's whole-value match rule still means
        /// exactly ten digits. "0012345678" passes, while an eleven-digit value fails because the
        /// ten-digit match is shorter than the text.
        /// </summary>
        [RegularExpression(@"^[0-9]{10}", ErrorMessage = @"کدملی مالک خودرو/مدیرعامل را مجدد وارد نمایید")]
        [Required(ErrorMessage = @" کد ملی مالک/مدیرعامل را مجدد وارد نمایید")]
        public string NationalCode { get; set; }


        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @"شهر محل تولد را مجدد انتخاب نمایید")]
        [Required(ErrorMessage = @"شهر محل تولد را انتخاب نمایید")]
        public string CityBirth { get; set; }

        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @"تاریخ تولد مالک خودرو را مجدد انتخاب نمایید")]
        [Required(ErrorMessage = @"تاریخ تولد مالک خودرو را مجدد انتخاب نمایید")]
        public string BirthDate { get; set; }

        [RegularExpression(@"^[1-9][0-9]*$", ErrorMessage = @"سطح تحصیلات را مجدد انتخاب نمایید1001 :")]
        [Required(ErrorMessage = @"سطح تحصیلات را انتخاب نمایید1001 :")]
        public int EducationDegreeId { get; set; }

        [RegularExpression(@"^[1-9][0-9]*$", ErrorMessage = @"وضعیت ایثارگری را مجدد انتخاب نمایید1002 :")]
        [Required(ErrorMessage = @"وضعیت ایثارگری را انتخاب نمایید1002 :")]
        public int SacrificialStatusId { get; set; }

        [RegularExpression(@"^[1-9][0-9]*$", ErrorMessage = @"وضعیت جسمی را مجدد انتخاب نمایید1003 :")]
        [Required(ErrorMessage = @"وضعیت جسمی را انتخاب نمایید1003 :")]
        public int PhysicalConditionId { get; set; }

        [RegularExpression(@"^[1-9][0-9]*$", ErrorMessage = @"وضعیت نظام وضیفه را مجدد انتخاب نمایید1004 :")]
        [Required(ErrorMessage = @"وضعیت نظام وضیفه را انتخاب نمایید1004 :")]
        public int MilitaryServiceStatusId { get; set; }

        [Required(ErrorMessage = @"نام سازمان/شرکت را وارد سازید1006 :")]
        public string OrganizationName { get; set; }


        /// <summary>
        /// Same whole-value rule as NationalCode, but for exactly eleven digits.
        /// </summary>
        [RegularExpression(@"^[0-9]{11}", ErrorMessage = @"شناسه ملی را مجدد وارد نمایید1005 :")]
        [Required(ErrorMessage = "شناسه ملی را مجدد وارد سازید1005 :")]
        public string NationalId { get; set; }
    
        /// <summary>
        /// ^[0-9]*$ accepts an empty string, so Required is what stops blank input; any non-digit,
        /// such as a dash or plus sign, fails.
        /// </summary>
        [RegularExpression(@"^[0-9]*$", ErrorMessage = @"شماره تلفن ثابت را بررسی نمایید")]
        [Required(ErrorMessage = @"شماره تفلن ثابت را انتخاب نمایید")]
        public string PhoneNumber { get; set; }


        [RegularExpression(@"^[0-9]*$", ErrorMessage = @"شماره موبایل را بررسی نمایید")]
        [Required(ErrorMessage = @" شماره موبایل را مجدد وارد نمایید")]
        public string MobileNumber { get; set; }


        public string Email { get; set; }



        [RegularExpression(@"^[1-9][0-9]*$", ErrorMessage = @"شهر محل تولد را مجدد انتخاب نمایید")]
        [Required(ErrorMessage = @"شهر محل تولد را انتخاب نمایید")]
        public int BirthCityId { get; set; }


        [RegularExpression(@"^[1-9][0-9]*$", ErrorMessage = @"استان محل تولد را مجدد انتخاب نمایید")]
        [Required(ErrorMessage = @"استان مجل تولد را انتخاب نمایید")]
        public int BirthStateId { get; set; }


        [RegularExpression(@"^[0-9]{10}", ErrorMessage = @"کد ملی صاحب حساب را مجدد بررسی نمایید")]
        [Required(ErrorMessage = @" کدملی مالک حساب را مجدد وارد نمایید")]
        public string AccountNationalCode { get; set; }

        /// <summary>
        /// There is no Required here, so a null or empty card number passes; anything else must be
        /// exactly sixteen digits.
        /// </summary>
        [RegularExpression(@"^[0-9]{16}", ErrorMessage = @"شماره کارت را مجدد بررسی نمایید")]
        public string AccountCardNumber { get; set; }

        /// <summary>
        /// Optional like the card number: only a whitespace-only value is rejected.
        /// </summary>
        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @"شماره شبا را مجدد بررسی نمایید")]
        public string AccountShebaNo { get; set; }



        [RegularExpression(@"^[1-9][0-9]*$", ErrorMessage = @"مالکیت شماره حساب را مجدد انتخاب نمایید")]
        [Required(ErrorMessage = @"مالک حساب مالی را انتخاب نمایید")]
        public int AccountIsOwner { get; set; }


        public string AccountDocRegNum { get; set; }

        /// <summary>
        /// Required never fails on a DateTime, so an unset value (DateTime.MinValue) passes
        /// validation.
        /// </summary>
        [Required(ErrorMessage = @"تاریخ تولد صاحب حساب را مجدد وارد نمایید")]
        public DateTime AccountOwnerBirthDate { get; set; }


        [RegularExpression(@"^[1-9][0-9]*$", ErrorMessage = @"شرکت بیمه کننده را مجدد انتخاب نمایید")]
        [Required(ErrorMessage = @"شرکت بیمه را انتخاب نمایید")]
        public int InsuranceId { get; set; }

        [RegularExpression(@"^[0-9]{10}", ErrorMessage = @"کد پستی را مجدد وارد نمایید")]
        [Required(ErrorMessage = @" کد پستی را مجدد وارد نمایید")]
        public string PostalCode { get; set; }

        /// <summary>
        /// VehicleTypeId and CarTypeId carry no attributes, so 0 or any other value passes
        /// Validate.
        /// </summary>
        public int VehicleTypeId { get; set; }


        public int CarTypeId { get; set; }

        [RegularExpression(@"^[1-9][0-9]*$", ErrorMessage = @"دسته ناوگان را مجدد انتخاب نمایید")]
        [Required(ErrorMessage = @"دسته ناوگان را انتخاب نمایید")]
        public int CarCategoryId { get; set; }



        [RegularExpression(@"^[1-9][0-9]*$", ErrorMessage = @"نوع سوخت را مجدد انتخاب نمایید")]
        [Required(ErrorMessage = @"نوع سوخت را انتخاب نمایید")]
        public int FuelTypeId { get; set; }


        public int AccountGuildIdInt { get; set; }


        public string Vin { get; set; }
        public string PlateNo { get; set; }


        /// <summary>
        /// validate all fiels
        /// </summary>
        /// <returns>the validation errors, or null if valid</returns>
        public List<ErrorMessageViewModel> Validate()
        {
            ValidationContext context = new ValidationContext(this, null, null);
            var results = new List<ValidationResult>();

            // With validateAllProperties set to true, every attribute runs, not only Required. For
            // each property, a failing Required is reported alone and that property's other
            // attributes are skipped. Nested objects are not walked.
            bool isValid = Validator.TryValidateObject(this, context, results, validateAllProperties: true);

            List<ErrorMessageViewModel> result = new List<ErrorMessageViewModel>();
            if (!isValid)
            {
                foreach (var vr in results)
                {

                    // Every failure gets the same code 606, so callers can only tell errors apart
                    // by message text.
                    result.Add(new ErrorMessageViewModel
                    {
                        ErrorCode = 606,
                        ErrorMessage = vr.ErrorMessage
                    });
                }

                // A failing object returns a non-empty list, but a passing one returns null rather
                // than an empty list, so callers must null-check.
                return result;
            }

            else
                return null;
        }
    }
}
