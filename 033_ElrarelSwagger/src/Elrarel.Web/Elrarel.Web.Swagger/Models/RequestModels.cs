/*
 * Defines the request and response shapes for token requests, vehicle and motorcycle licensing,
 * vehicle lookups, person registration, traffic logs and file attachments. Three of the request
 * classes carry a Validate method that runs the DataAnnotations attributes on every property and
 * turns each failure into an ErrorMessageViewModel with a fixed error code. The other classes
 * depend on validation happening elsewhere, for example on model binding. Format rules are regular
 * expressions that must match the whole value. Properties that are not marked Required accept null
 * or empty text even when they have a pattern.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Elrarel.Models.Core;

namespace Elrarel.Web.Swagger.Models
{
    /// <summary>
    /// Credentials pair with no validation attributes, so empty or null values reach whatever
    /// consumes it.
    /// </summary>
    public class RequestTokenModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
    /// <summary>
    /// Licensing request for a vehicle, combining vehicle, insurance, owner, bank account and
    /// address data. Call Validate before use; it checks both presence and format.
    /// </summary>
    public class VehiclesActivityLicensingModel
    {
        /// <summary>
        /// RegularExpressionAttribute only succeeds when the match spans the entire string. So 15
        /// to 17 letters or digits pass, while 14 or 18 characters fail. A space or hyphen anywhere
        /// also fails.
        /// </summary>
        [RegularExpression("[a-zA-Z0-9]{15,17}", ErrorMessage = "فرمت وین اشتباه است")]
        [Required]
        public string Vin { get; set; }
        /// <summary>
        /// Exactly nine digits here, whereas MotorcycleModel and TrafficLogModel require eight
        /// digits for their plate.
        /// </summary>
        [RegularExpression(@"\d{9}", ErrorMessage = "فرمت پلاک اشتباه است")]
        [Required]
        public string PlateNo { get; set; }
        /// <summary>
        /// Required can never fail on a non-nullable int, because the value is never null. An
        /// omitted id therefore arrives as 0 and passes validation.
        /// </summary>
        [Required]
        public int FuelTypeId { get; set; }
        public string Capacity { get; set; }
        public string EngineNumber { get; set; }
        public string ChassisNumber { get; set; }

        [Required]
        public string InsuranceNumber { get; set; }
        /// <summary>
        /// Checks only the shape four digits, slash, two digits, slash, two digits. So "9999/99/99"
        /// passes and "1399-01-01" fails. Calendar validity is not checked.
        /// </summary>
        [RegularExpression(@"\d{4}\/\d{2}\/\d{2}", ErrorMessage = "فرمت تاریخ صدور بیمه اشتباه است")]
        [Required]
        public string InsuranceDate { get; set; }
        public string TechnicalDiagnosisCardNumber { get; set; }
        /// <summary>
        /// The pattern has no Required attribute, and RegularExpressionAttribute accepts null or
        /// empty strings. The format is only enforced when a value is supplied.
        /// </summary>
        [RegularExpression(@"\d{4}\/\d{2}\/\d{2}", ErrorMessage = "فرمت تاریخ معاینه فنی اشتباه است")]
        public string TechnicalDiagnosisCardDate { get; set; }
        [Required]
        public int FleetTypeId { get; set; }
        [Required]
        public int UsageTypeId { get; set; }
        [Required]
        public int FleetOwnershipTypeId { get; set; }
        /// <summary>
        /// Exactly ten digits; letters or separators make the whole value fail.
        /// </summary>
        [RegularExpression(@"\d{10}", ErrorMessage = "فرمت کدملی اشتباه است")]
        [Required]
        public string NationalCode { get; set; }
        [RegularExpression(@"\d{4}\/\d{2}\/\d{2}", ErrorMessage = "فرمت تاریخ تولد اشتباه است")]
        [Required]
        public string BirthDate { get; set; }

        /// <summary>
        /// These optional ids default to 0 when absent.
        /// </summary>
        public int EducationDegreeId { get; set; }
        public int SacrificeStatusId { get; set; }
        public int PhysicalConditionId { get; set; }
        public int SoldiershipStatusId { get; set; }
        public string OrganizationName { get; set; }
        /// <summary>
        /// Optional, but when present it must be exactly eleven digits.
        /// </summary>
        [RegularExpression(@"\d{11}", ErrorMessage = "فرمت شناسه ملی شخصی حقوقی اشتباه است")]
        public string CompanyNationalCode { get; set; }

        [RegularExpression(@"\d{10}", ErrorMessage = "فرمت شماره تلفن ثابت اشتباه است")]
        [Required]
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Ten characters starting with 9. "9123456789" passes, while "09123456789" fails because
        /// the whole string must match. This field reuses the landline error message.
        /// </summary>
        [RegularExpression(@"9\d{9}", ErrorMessage = "فرمت شماره تلفن ثابت اشتباه است")]
        [Required]
        public string MobileNumber { get; set; }
        [RegularExpression("^([a-zA-Z0-9_\\-\\.]+)@([a-zA-Z0-9_\\-\\.]+)\\.([a-zA-Z]{2,5})$", ErrorMessage = "فرمت  پست الکترونیک اشتباه است")]
        public string Email { get; set; }
        [Required]
        public int BirthCityId { get; set; }
        [Required]
        public string BirthCityCode { get; set; }
        [Required]
        public int BirthProvinceId { get; set; }

        [RegularExpression(@"\d{10}", ErrorMessage = "فرمت کدملی مالک حساب اشتباه است")]
        [Required]
        public string AccountNationalCode { get; set; }
        [RegularExpression(@"\d{4}\/\d{2}\/\d{2}", ErrorMessage = "فرمت تاریخ تولد صاحب حساب اشتباه است")]
        [Required]
        public string AccountBirthDate { get; set; }
        /// <summary>
        /// Exactly sixteen digits, with no spaces or dashes allowed.
        /// </summary>
        [RegularExpression("\\d{16}", ErrorMessage = "فرمت شماره کارت مالک حساب اشتباه است")]
        [Required]
        public string AccountCardNumber { get; set; }

        /// <summary>
        /// Exactly twenty-four digits.
        /// </summary>
        [RegularExpression("\\d{24}", ErrorMessage = "فرمت شماره شبای مالک حساب اشتباه است")]
        [Required]
        public string AccountShebaNo { get; set; }

        /// <summary>
        /// Held as an int rather than a bool, so any integer is accepted.
        /// </summary>
        [Required]
        public int AccountIsOwner { get; set; }
        [Required]
        public int InsuranceCompanyId { get; set; }
        [RegularExpression(@"\d{10}", ErrorMessage = "فرمت کدپستی اشتباه است")]
        [Required]
        public string PostalCode { get; set; }
        [Required]
        public int CarGroupId { get; set; }
        [Required]
        public string OwnerUserName { get; set; }
        [Required]
        public string RequestByUser { get; set; }

        /// <summary>
        /// Builds a ValidationContext over this instance and collects every attribute failure. Each
        /// failure becomes one entry with ErrorCode 606 and the attribute's message, so two bad
        /// fields yield two entries.
        /// </summary>
        public List<ErrorMessageViewModel> Validate()
        {
            var context = new ValidationContext(this, null, null);
            var results = new List<ValidationResult>();
            // Passing true for validateAllProperties makes the validator also run
            // RegularExpression attributes. With false it would check only Required.
            var isValid = Validator.TryValidateObject(this, context, results,true);
            List<ErrorMessageViewModel> errorMessages = new List<ErrorMessageViewModel>();
            // On success the method returns null rather than an empty list, so callers must test
            // for null.
            if (!isValid)
            {
                foreach (var validationResult in results)
                {
                    errorMessages.Add(new ErrorMessageViewModel()
                    {
                        ErrorCode = 606,
                        ErrorMessage = validationResult.ErrorMessage
                    });

                }
                return errorMessages;
            }
            return null;
        }
    }
    /// <summary>
    /// Result returned after a licensing registration: a tracking code, a status id and the issued
    /// license number.
    /// </summary>
    public class VehicleActivityLicensingRegisterResultModel
    {
        public long TrackingCode { get; set; }
        public int StatusId { get; set; }
        public string LicenseNumber { get; set; }
    }

    /// <summary>
    /// Read-side view of a vehicle with its usage, owner and descriptive fields. Plate is numeric
    /// here, while requests carry it as text.
    /// </summary>
    public class VehicleModel
    {
        public string VIN { get; set; }
        public long Plate { get; set; }
        public string MISPlate { get; set; }
        public string UsageName { get; set; }
        public string OwnerName { get; set; }
        public string OwnerCellPhone { get; set; }
        public string OwnerUserName { get; set; }
        public string OwnerNationalCode { get; set; }
        public string FuelType { get; set; }
        public string Type { get; set; }
        public string Model { get; set; }
        public string System { get; set; }
        public string Color { get; set; }
        public string Capacity { get; set; }
        public string ActivityLicenseNumber { get; set; }
    }

    /// <summary>
    /// Lookup request that identifies a vehicle by VIN and numeric plate, plus the requesting user.
    /// </summary>
    public class VehicleInqueryModel
    {
        public string VIN { get; set; }
        public long Plate { get; set; }
        public string RequestByUser { get; set; }
    }

    /// <summary>
    /// Similar to VehiclesActivityLicensingModel but with extra descriptive fields and no regex
    /// patterns or Validate method. Only presence is checked, and only where something runs
    /// validation.
    /// </summary>
    public class OperationLicensingModel
    {
        [Required]
        public string Vin { get; set; }
        [Required]
        public string PlateNo { get; set; }
        public string Tip { get; set; }
        public string Type { get; set; }
        public string System { get; set; }
        public string Color { get; set; }
        public string Model { get; set; }
        [Required]
        public int FuelTypeId { get; set; }
        public string Capacity { get; set; }
        public string EngineNumber { get; set; }
        public string ChassisNumber { get; set; }

        [Required]
        public string InsuranceNumber { get; set; }

        [Required]
        public string InsuranceDate { get; set; }
        public string TechnicalDiagnosisCardNumber { get; set; }
        public string TechnicalDiagnosisCardDate { get; set; }

        [Required]
        public int FleetTypeId { get; set; }
        [Required]
        public int UsageTypeId { get; set; }
        [Required]
        public int FleetOwnershipTypeId { get; set; }
        [Required]
        public string NationalCode { get; set; }
        [Required]
        public string BirthDate { get; set; }
        public int EducationDegreeId { get; set; }
        public int SacrificeStatusId { get; set; }
        public int PhysicalConditionId { get; set; }
        public int SoldiershipStatusId { get; set; }
        public string OrganizationName { get; set; }
        public string CompanyNationalCode { get; set; }
        [Required]
        public string PhoneNumber { get; set; }
        [Required]
        public string MobileNumber { get; set; }
        public string Email { get; set; }
        [Required]
        public int BirthCityId { get; set; }
        [Required]
        public string BirthCityCode { get; set; }

        [Required]
        public int BirthProvinceId { get; set; }
        [Required]
        public string AccountNationalCode { get; set; }
        [Required]
        public string AccountCardNumber { get; set; }
        [Required]
        public string AccountShebaNo { get; set; }
        [Required]
        public int AccountIsOwner { get; set; }
        [Required]
        public int InsuranceCompanyId { get; set; }
        [Required]
        public string PostalCode { get; set; }
        [Required]
        public int CarGroupId { get; set; }
        /// <summary>
        /// Named differently from AccountBirthDate in the other licensing models.
        /// </summary>
        [Required]
        public string AccountOwnerBirthDate { get; set; }
        [Required]
        public string OwnerUserName { get; set; }
    }

    /// <summary>
    /// Registration data for a legal entity. Every property is Required, so null, empty or
    /// whitespace-only strings fail, but no format is checked.
    /// </summary>
    public class PersonEnterpriseModel
    {
        [Required]
        public string Name { get; set; }
        [Required]
        public string NationalId { get; set; }
        [Required]
        public string EconamicCode { get; set; }
        [Required]
        public string RegNo { get; set; }
        [Required]
        public string PersianRegDate { get; set; }
        [Required]
        public string ManagerName { get; set; }
        [Required]
        public string ManagerNationalCode { get; set; }
        [Required]
        public string Address { get; set; }
        [Required]
        public string Phone { get; set; }
        [Required]
        public string Username { get; set; }
        [Required]
        public string Password { get; set; }
        [Required]
        public string ManagerCellPhone { get; set; }
    }

    /// <summary>
    /// Registration data for an individual. All fields are required and none is format-checked.
    /// </summary>
    public class PersonIndividualModel
    {
        [Required]
        public string NationalCode { get; set; }
        [Required]
        public string PersianBirthDate { get; set; }
        [Required]
        public string UserName { get; set; }
        [Required]
        public string Password { get; set; }
        [Required]
        public string CellPhone { get; set; }
    }

    /// <summary>
    /// Motorcycle licensing request. It reuses many patterns from the vehicle model, but with an
    /// eight-digit plate and fewer required fields. Call Validate to apply them.
    /// </summary>
    public class MotorcycleModel
    {
        [RegularExpression("[a-zA-Z0-9]{15,17}", ErrorMessage = "فرمت وین اشتباه است")]
        [Required]
        public string Vin { get; set; }
        [RegularExpression(@"\d{8}", ErrorMessage = "فرمت پلاک اشتباه است")]
        [Required]
        public string PlateNo { get; set; }
        public string Capacity { get; set; }
        public string EngineNumber { get; set; }
        public string ChassisNumber { get; set; }
        /// <summary>
        /// InsuranceNumber and InsuranceDate are both optional here. The date pattern only applies
        /// when a value is given.
        /// </summary>
        public string InsuranceNumber { get; set; }
        [RegularExpression(@"\d{4}\/\d{2}\/\d{2}", ErrorMessage = "فرمت تاریخ صدور بیمه اشتباه است")]
        public string InsuranceDate { get; set; }

        /// <summary>
        /// The ownership id is named FleetOwnershipId here instead of FleetOwnershipTypeId.
        /// </summary>
        [Required]
        public int FleetOwnershipId { get; set; }
        [RegularExpression(@"\d{10}", ErrorMessage = "فرمت کدملی اشتباه است")]
        [Required]
        public string NationalCode { get; set; }
        [RegularExpression(@"\d{4}\/\d{2}\/\d{2}", ErrorMessage = "فرمت تاریخ تولد اشتباه است")]
        [Required]
        public string BirthDate { get; set; }

        public int EducationDegreeId { get; set; }
        public int SacrificeStatusId { get; set; }
        public int PhysicalConditionId { get; set; }
        public int SoldiershipStatusId { get; set; }
        public string OrganizationName { get; set; }
        [RegularExpression(@"\d{11}", ErrorMessage = "فرمت شناسه ملی شخصی حقوقی اشتباه است")]
        public string CompanyNationalCode { get; set; }


        [RegularExpression(@"\d{10}", ErrorMessage = "فرمت شماره تلفن ثابت اشتباه است")]
        [Required]
        public string PhoneNumber { get; set; }
        [RegularExpression(@"9\d{9}", ErrorMessage = "فرمت شماره تلفن ثابت اشتباه است")]
        [Required]
        public string MobileNumber { get; set; }
        [RegularExpression("^([a-zA-Z0-9_\\-\\.]+)@([a-zA-Z0-9_\\-\\.]+)\\.([a-zA-Z]{2,5})$", ErrorMessage = "فرمت  پست الکترونیک اشتباه است")]
        public string Email { get; set; }
        [Required]
        public int BirthCityId { get; set; }
        [Required]
        public int BirthProvinceId { get; set; }

        [RegularExpression(@"\d{10}", ErrorMessage = "فرمت کدملی مالک حساب اشتباه است")]
        [Required]
        public string AccountNationalCode { get; set; }
        [RegularExpression(@"\d{4}\/\d{2}\/\d{2}", ErrorMessage = "فرمت تاریخ تولد صاحب حساب اشتباه است")]
        [Required]
        public string AccountBirthDate { get; set; }
        [RegularExpression("\\d{16}", ErrorMessage = "فرمت شماره کارت مالک حساب اشتباه است")]
        [Required]
        public string AccountCardNumber { get; set; }

        [RegularExpression("\\d{24}", ErrorMessage = "فرمت شماره شبای مالک حساب اشتباه است")]
        [Required]
        public string AccountShebaNo { get; set; }

        [Required]
        public int AccountIsOwner { get; set; }

        /// <summary>
        /// Not Required in this model, unlike in the vehicle model.
        /// </summary>
        public int InsuranceCompanyId { get; set; }
        /// <summary>
        /// Optional, so an empty postal code passes. A non-empty one must be exactly ten digits.
        /// </summary>
        [RegularExpression(@"\d{10}", ErrorMessage = "فرمت کدپستی اشتباه است")]
         public string PostalCode { get; set; }

        /// <summary>
        /// Descriptive and lookup fields with no attributes, so Validate never rejects them.
        /// </summary>
        public string MotorcycleOwnerUsername { get; set; }
        public string Tip { get; set; }
        public string Type { get; set; }
        public string System { get; set; }
        public int MotorcycleUsageId { get; set; }
        public string Color { get; set; }
        public string Model { get; set; }
        public string FullName { get; set; }
        public int MotorcycleEngineTypeId { get; set; }
        public int InsuranceTypeId { get; set; }
        public int InsuranceOrganizationId { get; set; }
        public string DriverInsuranceNumber { get; set; }
        public int DrivingLicenseValidationPeriodId { get; set; }
        /// <summary>
        /// The requesting user is the only required field in this trailing group.
        /// </summary>
        [Required]
        public string RequestByUser { get; set; }
        /// <summary>
        /// Same procedure as the vehicle Validate: every property is checked, each failure gets
        /// ErrorCode 606, and null is returned when all checks pass.
        /// </summary>
        public List<ErrorMessageViewModel> Validate()
        {
            var context = new ValidationContext(this, null, null);
            var results = new List<ValidationResult>();
            // The global:: prefix starts name lookup at the root namespace, bypassing this class's
            // own System property.
            var isValid = global::System.ComponentModel.DataAnnotations.Validator.TryValidateObject(this, context, results,true);
            List<ErrorMessageViewModel> errorMessages = new List<ErrorMessageViewModel>();
            if (!isValid)
            {
                foreach (var validationResult in results)
                {
                    errorMessages.Add(new ErrorMessageViewModel()
                    {
                        ErrorCode = 606,
                        ErrorMessage = validationResult.ErrorMessage
                    });

                }
                return errorMessages;
            }
            return null;
        }
    }

    /// <summary>
    /// Trip record with plate, VIN, national code, coordinates, distance, amount and timestamp. Its
    /// Validate uses its own error code.
    /// </summary>
    public class TrafficLogModel
    {
        public int DeliveryId { get; set; }
        [Required]
        public int ProvinceId { get; set; }
        [Required]
        public int CityId { get; set; }
        [RegularExpression(@"\d{8}", ErrorMessage = "فرمت پلاک اشتباه است")]
        [Required]
        public string PlateNo { get; set; }
        [RegularExpression("[a-zA-Z0-9]{15,17}", ErrorMessage = "فرمت وین اشتباه است")]
        [Required]
        public string Vin { get; set; }
        [RegularExpression(@"\d{10}", ErrorMessage = "فرمت کدملی اشتباه است")]
        [Required]
        public string NationalCode { get; set; }
        /// <summary>
        /// Required on decimal, int and DateTime never fails, since these types cannot be null.
        /// Missing coordinates arrive as 0.
        /// </summary>
        [Required]
        public decimal SourceLat { get; set; }
        [Required]
        public decimal SourceLong { get; set; }
        [Required]
        public decimal DestLat { get; set; }
        [Required]
        public decimal DestLong { get; set; }
        [Required]
        public int Distance { get; set; }
        [Required]
        public int Amount { get; set; }
        /// <summary>
        /// An omitted timestamp becomes DateTime.MinValue and still passes.
        /// </summary>
        [Required]
        public DateTime TransactionDateTime { get; set; }
        [Required]
        public string RequestByUser { get; set; }
        [Required]
        public string FirstName { get; set; }
        [Required]
        public string LastName { get; set; }
        /// <summary>
        /// Runs all attributes as in the licensing models, but tags each failure with ErrorCode
        /// 901. This lets callers tell trip-log errors from licensing errors. It returns null when
        /// the object is valid.
        /// </summary>
        public List<ErrorMessageViewModel> Validate()
        {
            var context = new ValidationContext(this, null, null);
            var results = new List<ValidationResult>();
            var isValid = Validator.TryValidateObject(this, context, results,true);
            List<ErrorMessageViewModel> errorMessages = new List<ErrorMessageViewModel>();
            if (!isValid)
            {
                foreach (var validationResult in results)
                {
                    errorMessages.Add(new ErrorMessageViewModel()
                    {
                        ErrorCode = 901,
                        ErrorMessage = validationResult.ErrorMessage
                    });

                }
                return errorMessages;
            }
            return null;
        }

    }

    public class FileModels
    {
    }

    /// <summary>
    /// File upload payload that ties content to a vehicle by VIN and plate plus a type id. It has
    /// no Validate, so the Required attributes only take effect where validation runs.
    /// </summary>
    public class FileAttachment
    {
        [Required]
        public string vin { get; set; }
        [Required]
        public long plate { get; set; }
        [Required]
        public int typeId { get; set; }
        /// <summary>
        /// The content is sent as text. RequiredAttribute rejects null, empty and whitespace-only
        /// strings by default.
        /// </summary>
        [Required]
        public string FileContent { get; set; }
        [Required]
        public string Extension { get; set; }
        [Required]
        public string RequestByUser { get; set; }
    }
}
