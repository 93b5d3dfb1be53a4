/*
 * Holds one user's registration data and checks it. Only the five fields at the top carry
 * validation attributes; the rest are marked SwaggerExclude and grouped in two regions. Validate
 * runs every attribute on this instance through the DataAnnotations Validator and turns each
 * failure into an ErrorMessageViewModel with code 606. It returns null when all checks pass, so
 * callers must test for null before reading errors.
 */
using Elrarel.Models.Core;
using Elrarel.Web.Share.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;

namespace Elrarel.Web.Users.Models
{
    public class UserRegistrationModel
    {
        public bool IsPersonalUser { get; set; }
        public bool IsValidateNationalCodeNeeded { get; set; }
        public bool IsValidateCellPhoneNeeded { get; set; }
        public string TrackingCode { get; set; }

        public bool ActiveUser { get; set; }

        /// <summary>
        /// RegularExpressionAttribute requires the match to span the whole value, so only exactly
        /// ten digits pass: "0012345678" passes, while "12345" or an eleven-digit value fails. Null
        /// or empty also passes, because the attribute skips them and no Required is set.
        /// </summary>
        [RegularExpression("[0-9]{10}", ErrorMessage = " کد ملی  را بررسی نمایید")]
        public string NationalCode { get; set; }

        /// <summary>
        /// Accepts ten or eleven digits only: "12345678901" (11 digits) passes, while a value with
        /// a leading plus sign or a dash fails. A blank value passes because there is no Required.
        /// </summary>
        [RegularExpression("[0-9]{10,11}", ErrorMessage = " شماره موبایل  را بررسی نمایید")]
        public string MobileNumber { get; set; }

        /// <summary>
        /// Needs exactly eleven digits when given, but is optional because there is no Required.
        /// </summary>
        [RegularExpression("[0-9]{11}", ErrorMessage = " شناسه ملی  را بررسی نمایید")]
        public string NationalId { get; set; }

        /// <summary>
        /// Uses the same ten-digit whole-value rule as NationalCode, applied to the manager's code;
        /// an empty value passes.
        /// </summary>
        [RegularExpression("[0-9]{10}", ErrorMessage = " کد ملی مدیرعامل را بررسی نمایید")]
        public string ManagerNationalCode { get; set; }
        
        /// <summary>
        /// Required rejects null. The pattern is then matched against the number's text and must
        /// match all of it, so only 1, 2, 3 or 4 pass: 0, 5 and 12 each fail with the same message.
        /// </summary>
        [Required(ErrorMessage = " نوع شخصیت کاربر به درستی انتخاب نشده است")]
        [RegularExpression("[1-4]{1}", ErrorMessage = " نوع شخصیت کاربر به درستی انتخاب نشده است")]
        public int? FleetOwnershipTypeId { get; set; }

        #region  فیلدهای مهم

        /// <summary>
        /// From here on no field carries a validation attribute, so Validate never rejects any of
        /// them, whatever their values.
        /// </summary>
        [SwaggerExclude]
        public int LocalUserId { get; set; }
        [SwaggerExclude]
        public string FullName { get; set; }

        [SwaggerExclude]
        public int? SecurityGroupTypeId { get; set; }

        [SwaggerExclude]
        public string ActivatioCode { get; set; }

        [SwaggerExclude]
        public DateTime? CreateDate { get; set; }

        [SwaggerExclude]
        public bool IsActive { get; set; }

        [SwaggerExclude]
        public bool? IsDeleted { get; set; }
        [SwaggerExclude]
        public bool? IsOffice { get; set; }

        [SwaggerExclude]
        public string LocalOwnerNationalCode { get; set; }

        [SwaggerExclude]
        public string RequestedBy_OfficeUsername { get; set; }

        [SwaggerExclude]
        public bool? IsNationalCodeValidated { get; set; }

        [SwaggerExclude]
        public bool? IsMobileNumberValidated { get; set; }

        [SwaggerExclude]
        public bool? IsComplatedRegistration { get; set; }

        [SwaggerExclude]
        public bool? HasError { get; set; }

        [SwaggerExclude]
        public string ErrorMessage { get; set; }
        #endregion

        #region  فیلدهای تکمیلی

        [SwaggerExclude]
        public int UserId { get; set; }

        [SwaggerExclude]
        public Guid? UserGUID { get; set; }
        [SwaggerExclude]
        public string Name { get; set; }

        [SwaggerExclude]
        public string Family { get; set; }

        [SwaggerExclude]
        public DateTime? BirthDate { get; set; }

        [SwaggerExclude]
        public string UserName { get; set; }

        [SwaggerExclude]
        public int? SecurityGroupId { get; set; }

        [SwaggerExclude]
        public string ShenasnameNo { get; set; }

        [SwaggerExclude]
        public string FatherName { get; set; }

        [SwaggerExclude]
        public string Password { get; set; }

        [SwaggerExclude]
        public string EconomicCode { get; set; }

        [SwaggerExclude]
        public string RegistrationNumber { get; set; }

        [SwaggerExclude]
        public DateTime? RegistrationDate { get; set; }

        [SwaggerExclude]
        public string ManagerName { get; set; }

        [SwaggerExclude]
        public string Address { get; set; }
        [SwaggerExclude]
        public string CompanyPhoneNumber { get; set; }

        [SwaggerExclude]
        public string Phone { get; set; }

        [SwaggerExclude]
        public DateTime? ManagerBirthDate { get; set; }

        [SwaggerExclude]
        public DateTime? LastLoginDate { get; set; }
        [SwaggerExclude]
        public string LastIpLogin { get; set; }
        [SwaggerExclude]
        public bool? HasSpecialAccess { get; set; }
        [SwaggerExclude]
        public string PosIP { get; set; }
        #endregion

        
        /// <summary>
        /// Returns null, not an empty list, when every attribute passes. On failure it returns one
        /// entry per ValidationResult, each with code 606 and the attribute's own message.
        /// </summary>
        public List<ErrorMessageViewModel> Validate()
        {
            // The context wraps the runtime instance, so a derived type such as
            // UserRegistrationWithUtcmsDetailsModel is validated with its own properties too. With
            // no service provider given, the context can't supply services to attributes.
            var context = new ValidationContext(this, serviceProvider: null, items: null);
            var results = new List<ValidationResult>();
            // validateAllProperties: true is what makes RegularExpression checks run; with false,
            // only Required would be evaluated. Nested objects are not walked into.
            bool validationResult = Validator.TryValidateObject(this, context, results, validateAllProperties: true);
            List<ErrorMessageViewModel> errorList = new List<ErrorMessageViewModel>();
            if (!validationResult)
            {
                StringBuilder sb = new StringBuilder();
                // Each failed attribute yields one entry. For example, NationalCode "123" together
                // with a null FleetOwnershipTypeId gives two entries, both with code 606.
                foreach (ValidationResult item in results)
                {
                    errorList.Add(new ErrorMessageViewModel()
                    {
                        ErrorCode = 606,
                        ErrorMessage = item.ErrorMessage
                    });
                }
                return errorList;
            }

            return null;
        }
    }
}
