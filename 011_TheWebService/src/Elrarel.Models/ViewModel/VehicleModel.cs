/*
 * Holds vehicle and owner details and checks them with data-annotation attributes. Most string
 * properties carry Required plus a regular expression. Validate runs the framework validator over
 * every property and turns each failure into an error item with code 606, returning null when
 * nothing fails.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Elrarel.Models.Core;


namespace Elrarel.Web.Controllers.Model
{
    public class VehicleModel
    {

        /// <summary>
        /// RegularExpressionAttribute must match the whole value, so a VIN needs exactly 17 letters
        /// or digits. Empty values skip the pattern and are caught by Required instead.
        /// </summary>
        [RegularExpression("[a-zA-Z0-9]{17}", ErrorMessage = @"فرمت وین اشتباه است")]
        [Required(ErrorMessage = @" VIN را مجدد وارد نمایید")]
        public string VIN { get; set; }




        /// <summary>
        /// Exactly nine digits, with no letters or separators.
        /// </summary>
        [RegularExpression("[0-9]{9}", ErrorMessage = @"فرمت پلاک اشتباه است")]
        [Required(ErrorMessage = @"پلاک را مجدد انتخاب نمایید")]
        public string PlateNo { get; set; }



        /// <summary>
        /// Rejects values made only of whitespace. Because . excludes line breaks and the match
        /// must cover the whole value, multi-line text fails too.
        /// </summary>
        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @" فیلد سیستم را بررسی نمایید")]
        [Required(ErrorMessage = @" فیلد سیستم را مجدد وارد نمایید")]
        public string System { get; set; }


        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @" تیپ را بررسی نمایید")]
        [Required(ErrorMessage = @" تیپ را مجدد وارد نمایید")]
        public string style { get; set; }


        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @" رنگ را بررسی نمایید")]
        [Required(ErrorMessage = @" رنگ را مجدد وارد نمایید")]
        public string Color { get; set; }


        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @" مدل  را بررسی نمایید")]
        [Required(ErrorMessage = @" مدل را مجدد وارد نمایید")]
        public string UsageName { get; set; }


        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @" نام مالک را بررسی نمایید")]
        [Required(ErrorMessage = @" نام مالک را مجدد وارد نمایید")]
        public string OwnerName { get; set; }


        /// <summary>
        /// Ten or eleven digits. Required has no custom message here, so the framework's default
        /// text is reported.
        /// </summary>
        [RegularExpression(@"[0-9]{10,11}", ErrorMessage = @" کد ملی مالک / شناسه ملی مالک را بررسی نمایید")]
        [Required]
        public string OwnerNationalCode { get; set; }


        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @" تیپ را بررسی نمایید")]
        [Required(ErrorMessage = @" تیپ را مجدد وارد نمایید")]
        public string StyleTip { get; set; }



        [Required(ErrorMessage = @" مدل را مجدد وارد نمایید")]
        public int Model { get; set; }


        /// <summary>
        /// No attributes, so any integer is accepted.
        /// </summary>
        public int AxelNo { get; set; }

        /// <summary>
        /// The integer is turned into a string before matching, so 0 to 99 pass, while 120 or -4
        /// fail.
        /// </summary>
        [RegularExpression(@"[0-9]{1,2}", ErrorMessage = @" تعداد چرخ را بررسی نمایید")]
        [Required(ErrorMessage = @" تعداد چرخ را مجدد وارد نمایید")]
        public int WheelNo { get; set; }


        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @" ظرفیت را بررسی نمایید")]
        [Required(ErrorMessage = @" ظرفیت را مجدد وارد نمایید")]
        public string Capacity { get; set; }


        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @" شماره شاسی را بررسی نمایید")]
        [Required(ErrorMessage = @" شماره شاسی  را مجدد وارد نمایید")]
        public string ChassisNo { get; set; }



        [RegularExpression(@"^(?!\s*$).+", ErrorMessage = @" شماره موتور را بررسی نمایید")]
        [Required(ErrorMessage = @" شماره موتور را مجدد وارد نمایید")]
        public string EnginNo { get; set; }



        [Required(ErrorMessage = @" تعداد سیلندر را مجدد وارد نمایید")]
        public int CylinderNo { get; set; }








        /// <summary>
        /// validate all fiels
        /// </summary>
        /// <returns>the validation errors, or null if valid</returns>
        public List<ErrorMessageViewModel> Validate()
        {
            ValidationContext context = new ValidationContext(this, null, null);
            var results = new List<ValidationResult>();

            // Fully qualified because the System property hides the namespace inside this class.
            // validateAllProperties makes every attribute run, not only Required, and a property
            // that fails Required reports only that error.
            bool isValid = global::System.ComponentModel.DataAnnotations.Validator.TryValidateObject(this, context, results, validateAllProperties: true);

            List<ErrorMessageViewModel> result= new List<ErrorMessageViewModel>();
            // The list goes back only when some check failed; a valid model yields null, never an
            // empty list.
            if (!isValid)
            {
                foreach (var vr in results)
                {
                    
                    // Each failure becomes one item with the fixed code 606 and the attribute's
                    // message.
                    result.Add(new ErrorMessageViewModel
                    {
                        ErrorCode = 606,
                        ErrorMessage = vr.ErrorMessage
                    });
                }
               
                return result;
            }

            else
                return null;
        }

    }
}
