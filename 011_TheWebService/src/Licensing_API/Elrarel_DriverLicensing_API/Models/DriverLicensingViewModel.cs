/*
 * Carries one driver's licensing request: identity, birth place, license and certificate details,
 * insurance, education, physical, sacrifice and soldiership status ids, contact data, vehicle ids
 * and six document images. It inherits Validate from BaseValidateModel, which checks the
 * attributes declared here; fields without attributes are never rejected.
 */
using Elrarel.Web.Controllers.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Web.Controllers.Model
{
    public class DriverLicensingViewModel : BaseValidateModel
    {
        public int DriverId { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }

        /// <summary>
        /// Required fails on null, empty or whitespace. The pattern must then cover the whole value
        /// with ten or eleven digits, so "123456789" (nine digits) fails with the same message.
        /// </summary>
        [Required(ErrorMessage = " کد ملی راننده را مجدد وارد نمایید"), RegularExpression("[0-9]{10,11}", ErrorMessage = "کد ملی راننده را مجدد وارد نمایید")]
        public string NationalCode { get; set; }

        /// <summary>
        /// Accepts one or more digits of any length, so "0" passes and "0912-123" fails. In .NET,
        /// \d also matches non-ASCII decimal digits, so only the first character is limited to 0-9.
        /// </summary>
        [Required(ErrorMessage = " شماره موبایل را مجدد وارد نمایید"), RegularExpression("^[0-9]\\d*$", ErrorMessage = "شماره موبایل را بررسی نمایید")]
        public string MobileNumber { get; set; }

        /// <summary>
        /// Required on a nullable DateTime rejects only null; any date, even DateTime.MinValue,
        /// passes.
        /// </summary>
        [Required(ErrorMessage = "تاریخ تولد  را مجدد وارد نمایید")]
        public DateTime? BirthDate { get; set; }
        public string BirthPlaceCityCode { get; set; }

        /// <summary>
        /// On an int? the pattern is matched against the number's text: null passes because there
        /// is no Required, 12 passes, and -12 fails on the minus sign. The same holds for
        /// BirthPlaceStateId.
        /// </summary>
        [RegularExpression("^[0-9]\\d*$", ErrorMessage = "شهر محل تولد را مجدد انتخاب نمایید")]
        public int? BirthPlaceCityId { get; set; }

        [RegularExpression("^[0-9]\\d*$", ErrorMessage = "استان محل تولد را مجدد انتخاب نمایید")]
        public int? BirthPlaceStateId { get; set; }

        /// <summary>
        /// Only Required applies here, so any non-blank text passes.
        /// </summary>
        [Required(ErrorMessage = " شماره گواهی نامه را مجدد وارد نمایید")]
        public string DrivingLicenseNumber { get; set; }
        /// <summary>
        /// The certificate, insurance and card flags below carry no attributes, so null is accepted
        /// for each of them.
        /// </summary>
        public bool? CertificateP1 { get; set; }
        public bool? CertificateP2 { get; set; }
        public bool? CertificateP3 { get; set; }
        public bool? CertificateVIP { get; set; }
        public bool? HasInsurance { get; set; }
        public bool? RequestInsurance { get; set; }
        public string InsuranceNumber { get; set; }
        public byte? InsuranceTypeId { get; set; }
        public bool? IsValidCellPhone { get; set; }


        /// <summary>
        /// The pattern has no closing anchor, but the attribute still demands a full match, so only
        /// exactly ten digits pass: "1234567890" passes, while "12345678901" fails because the
        /// match covers only ten of its eleven characters.
        /// </summary>
        [Required(ErrorMessage = " کد پستی را مجدد وارد نمایید"), RegularExpression("^[0-9]{10}", ErrorMessage = "کد پستی را مجدد وارد نمایید")]
        public string PostalCode { get; set; }
        public int? DrivingLicenseValidationPeriodId { get; set; }
        public string UserName { get; set; }
        public bool? HasDriveSmartCard { get; set; }
        public bool? HasFreeZoneCarTag { get; set; }

        /// <summary>
        /// Required on these nullable ids rejects only null; 0 or any other number passes, so the
        /// ids are not checked against a list here.
        /// </summary>
        [Required(ErrorMessage = " مدرک تحصیلی را مجدد وارد نمایید")]
        public int? EductionDegreeId { get; set; }

        [Required(ErrorMessage = " وضعیت جسمانی را مجدد وارد نمایید")]
        public int? PhysicalConditionId { get; set; }

        [Required(ErrorMessage = " وضعیت ایثارگری را مجدد وارد نمایید")]
        public int? SacrificeStatusId { get; set; }

        [Required(ErrorMessage = " وضعیت نظام وظیفه را مجدد وارد نمایید")]
        public int? SoldiershipStatusId { get; set; }
        public int? FleetTypeId { get; set; }

        /// <summary>
        /// Gender is a nullable bool, so Required forces either true or false and rejects null.
        /// </summary>
        [Required(ErrorMessage = "جنسیت را مجدد وارد نمایید")]
        public bool? Gender { get; set; }
        public string DriveSmartCardNumber { get; set; }

        /// <summary>
        /// Follows the same digits-only rule as MobileNumber and is also Required, so a blank
        /// landline number fails.
        /// </summary>
        [Required(ErrorMessage = "شماره تلفن ثابت را مجدد وارد نمایید"), RegularExpression("^[0-9]\\d*$", ErrorMessage = "شماره  تلفن ثابت را بررسی نمایید")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Required rejects only null; the date is not compared with BirthDate or any other field.
        /// </summary>
        [Required(ErrorMessage = " تاریخ صدور گواهی نامه را مجدد وارد نمایید")]
        public DateTime? DriverLicenseIssueDate { get; set; }

        [Required(ErrorMessage = " شماره سریال گواهی نامه را مجدد وارد نمایید")]
        public string DrivingLicenceSerialNumber { get; set; }
        public string HealthCartNumber { get; set; }
        public DateTime? HealthCartIssueDate { get; set; }
        public DateTime? RequestDate { get; set; }
        /// <summary>
        /// DriverLicenseId and VehiclesIds have no attributes, so a null or empty vehicle list
        /// passes Validate.
        /// </summary>
        public int DriverLicenseId { get; set; }
        public List<int> VehiclesIds { get; set; }

        /// <summary>
        /// The six image fields are plain strings with no checks, so Validate accepts them when
        /// empty or null.
        /// </summary>
        public string DriverLicensingImage { get; set; }
        public string DriverLicensingHealthCardImage { get; set; }
        public string DriverLicensingNonAddictionImage { get; set; }
        public string DriverLicensingDrivingLicenseImage { get; set; }
        public string DriverBackOfDriverLicenseImage { get; set; }
        public string DriverEndOfMilitaryServiceCardImage { get; set; }

    }
}
