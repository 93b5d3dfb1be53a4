/*
 * Declares plain data classes that only carry values, one object per row of some tabular source,
 * with auto-properties and no behaviour of their own. Nothing here validates, computes or links
 * values: ids, titles, dates and counters sit side by side and stay in agreement only if whatever
 * fills them keeps them so. Each class is partial, so other declarations of the same class may add
 * members. Nullable value types mark members that may be empty, while plain int, long and DateTime
 * members always hold a value, their default when never set.
 */
using System;
using System.Data.Entity.Spatial;

namespace Elrarel.Web.DAL
{
    public partial class vwCompanyVehiclesAccessIds
    {
        /// <summary>
        /// CompanyId and VehicleId are the only non-nullable members, so every instance links
        /// exactly one company id to one vehicle id; a company with several vehicles needs several
        /// instances.
        /// </summary>
        public int CompanyId { get; set; }
        public string CompanyUserName { get; set; }
        /// <summary>
        /// The company status and the vehicle status are separate nullable ints; null means no
        /// value and is not the same as 0.
        /// </summary>
        public int? CompanyLicenseStatusId { get; set; }
        public int VehicleId { get; set; }
        /// <summary>
        /// As an int?, PlateNo cannot keep leading zeros or letters; a string plate, such as
        /// MISPlate in vwDeActiveVehicles, would be needed for those.
        /// </summary>
        public int? PlateNo { get; set; }
        public string VIN { get; set; }
        public int? VehicleLicenseStatusId { get; set; }
        public string VehicleUserName { get; set; }
        /// <summary>
        /// A bool? has three states, and in C# a test such as IsDeleted == false is false when the
        /// value is null, so filters written that way skip rows with no value.
        /// </summary>
        public bool? IsDeleted { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwCustomerAddresses
    {
        /// <summary>
        /// CustomerGUID is nullable while CustomerId is a plain int, so an instance can lack the
        /// Guid but always carries the numeric id.
        /// </summary>
        public Guid? CustomerGUID { get; set; }
        public string FullName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string CustomerTypeTitle { get; set; }
        public int? CustomerTypeId { get; set; }
        public string NationalCode { get; set; }
        /// <summary>
        /// The address id is a long?, wider than the int ids in this file, so it must not be
        /// narrowed to int without a range check.
        /// </summary>
        public long? CustomerAddressId { get; set; }
        public Guid? CustomerAddressGUID { get; set; }
        public int? CityId { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string Phone { get; set; }
        public string Description { get; set; }
        public bool? IsDeleted { get; set; }
        public DateTime? DeletedDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        /// <summary>
        /// RegYear, RegMonth and RegDay are stored apart from CreatedDate; nothing in this class
        /// derives them from that date or checks that they agree with it.
        /// </summary>
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        public int? ProvinceId { get; set; }
        public string ProvinceName { get; set; }
        public string ProvinceIranCode { get; set; }
        public string CityName { get; set; }
        public string CityIranCode { get; set; }
        /// <summary>
        /// Both flags are bool?, so null is neither main nor not main; code that needs a yes or no
        /// must choose how to treat null.
        /// </summary>
        public bool? IsMainAddress { get; set; }
        public bool? IsSelfAddress { get; set; }
        public int CustomerId { get; set; }
        public string MobileNumber { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDashReportCountVehicleVouchersInDate
    {
        /// <summary>
        /// VoucherDate is a non-nullable DateTime, so a new instance that is never filled holds
        /// default(DateTime), 0001-01-01, rather than null.
        /// </summary>
        public DateTime VoucherDate { get; set; }
        /// <summary>
        /// C# accepts these non-ASCII letters as identifiers; any code or mapping that refers to
        /// these members must use exactly the same names. The counters are plain ints, so an unset
        /// one reads as 0.
        /// </summary>
        public int وانت { get; set; }
        public int کامیونت { get; set; }
        public int کامیون { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDashReportCountVehicleVouchersInMonth
    {
        /// <summary>
        /// RegYear always has a value, but RegMonth and RegYearMonth may be null, so a row can
        /// carry a year with no month.
        /// </summary>
        public int RegYear { get; set; }
        public int? RegMonth { get; set; }
        /// <summary>
        /// RegYearMonth is stored, not computed; setting RegYear or RegMonth here does not update
        /// it.
        /// </summary>
        public int? RegYearMonth { get; set; }
        public int وانت { get; set; }
        public int کامیونت { get; set; }
        public int کامیون { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDashReportCountVehicleVouchersInYear
    {
        /// <summary>
        /// This shape keeps only the year and the same three counters, with no month or date
        /// member.
        /// </summary>
        public int RegYear { get; set; }
        public int وانت { get; set; }
        public int کامیونت { get; set; }
        public int کامیون { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDashReportCountVouchersInDate
    {
        /// <summary>
        /// These members match those of vwDashReportCountVehicleVouchersInDate, but the two are
        /// separate types with no conversion between them, so moving data across means copying each
        /// member.
        /// </summary>
        public DateTime VoucherDate { get; set; }
        public int وانت { get; set; }
        public int کامیونت { get; set; }
        public int کامیون { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDashReportCountVouchersInMonth
    {
        /// <summary>
        /// The shape matches vwDashReportCountVehicleVouchersInMonth, again as its own type.
        /// </summary>
        public int RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegYearMonth { get; set; }
        public int وانت { get; set; }
        public int کامیونت { get; set; }
        public int کامیون { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDashReportOfficeActivityByLicenseCategory
    {
        /// <summary>
        /// The username and the nullable create date are the only members that are not counters; a
        /// row with no date still carries all six counters.
        /// </summary>
        public string RequestedBy_OfficeUsername { get; set; }
        public DateTime? ElrarelCreateDate { get; set; }
        /// <summary>
        /// All six counters are plain ints, so they read 0 when unset and can never be null.
        /// </summary>
        public int پروانه_فعالیت_وانت { get; set; }
        public int پروانه_فعالیت_کامیونت { get; set; }
        public int پروانه_فعالیت_کامیون { get; set; }
        public int پروانه_اشتغال_وانت { get; set; }
        public int پروانه_اشتغال_کامیونت { get; set; }
        public int پروانه_اشتغال_کامیون { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDashReportOfficeActivityInDate
    {
        public string RequestedBy_OfficeUsername { get; set; }
        public DateTime? ElrarelCreateDate { get; set; }
        /// <summary>
        /// The five counters are non-nullable ints, so each defaults to 0 when unset.
        /// </summary>
        public int پروانه_بهره_برداری { get; set; }
        public int پروانه_فعالیت { get; set; }
        public int پروانه_اشتغال { get; set; }
        public int مجوز_تردد { get; set; }
        public int باربرگ { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDeActivatedUsers
    {
        /// <summary>
        /// Only DeActiveUserId and IsDeActivated are non-nullable value members here.
        /// </summary>
        public int DeActiveUserId { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Both dates are nullable and no rule here orders them, so ActiveDate may be empty,
        /// earlier or later than DeActiveDate.
        /// </summary>
        public DateTime? DeActiveDate { get; set; }
        public DateTime? ActiveDate { get; set; }
        public string FullName { get; set; }
        public bool? IsDeleted { get; set; }
        /// <summary>
        /// UserId is nullable apart from UserName, so an instance can hold a name with no numeric
        /// id.
        /// </summary>
        public int? UserId { get; set; }
        /// <summary>
        /// IsDeActivated is an int, not a bool, so any integer fits; this class maps no value to
        /// true or false.
        /// </summary>
        public int IsDeActivated { get; set; }
        public string CodeMapper { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDeActiveVehicles
    {
        /// <summary>
        /// MISPlate is a string and PlateNo an int?; both are kept and neither is derived from the
        /// other.
        /// </summary>
        public string MISPlate { get; set; }
        public string VIN { get; set; }
        public int? CarCategoryId { get; set; }
        public int? PlateNo { get; set; }
        /// <summary>
        /// VehicleId and DeActiveVehicleId are both non-nullable, so every instance carries both
        /// ids.
        /// </summary>
        public int VehicleId { get; set; }
        public DateTime? DeActiveDate { get; set; }
        public int DeActiveVehicleId { get; set; }
        public DateTime? ActiveDate { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDriverLicensing
    {
        /// <summary>
        /// Among the value-type members of this wide row, only DriverLicenseId and DriverId are
        /// non-nullable; every other id, date and flag may be null.
        /// </summary>
        public string FullName { get; set; }
        public string FleetTypeTitle { get; set; }
        /// <summary>
        /// Title strings are carried next to the matching ids, such as SacrificialStatusTitle and
        /// SacrificialStatusId; nothing here keeps a title consistent with its id.
        /// </summary>
        public string SelfInsurancTitle { get; set; }
        public string EducationDegreeTitle { get; set; }
        public string SacrificialStatusTitle { get; set; }
        public string SoldierShipStatusTitle { get; set; }
        public int DriverLicenseId { get; set; }
        public Guid? DriverLicenseGUID { get; set; }
        public int DriverId { get; set; }
        public int? LicenseStatusId { get; set; }
        public string LicenseNumber { get; set; }
        public string MunicipalityCode { get; set; }
        public int? FleetTypeId { get; set; }
        public string NationalCode { get; set; }
        /// <summary>
        /// BirthDate is nullable, so any age or date arithmetic must handle a missing value first.
        /// </summary>
        public DateTime? BirthDate { get; set; }
        public string BirthPlaceCityCode { get; set; }
        public int? BirthPlaceCityId { get; set; }
        public int? BirthPlaceStateId { get; set; }
        public string MobileNumber { get; set; }
        public DateTime? LicenseDate { get; set; }
        public DateTime? RequestDate { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public string RequestByUser { get; set; }
        /// <summary>
        /// UTCMSResult text and UTCMSResultCode are independent members; a code may be present
        /// without text, or the reverse.
        /// </summary>
        public string UTCMSResult { get; set; }
        public int? UTCMSResultCode { get; set; }
        public DateTime? UTCMSLastUpdate { get; set; }
        public DateTime? HealthCardExpiredDate { get; set; }
        public DateTime? HealthCardIssueDate { get; set; }
        /// <summary>
        /// HealthCardNumber and HealthCartNumber further down are distinct members, each filled on
        /// its own; neither is derived from the other here.
        /// </summary>
        public string HealthCardNumber { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        public int? LicenseTypeId { get; set; }
        public DateTime? UTCMSExpireDate { get; set; }
        public bool? IsPaid { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public bool? IsNewLicense { get; set; }
        public int? UTCMSServiceTypeId { get; set; }
        public string UTCMSTrackingCode { get; set; }
        public int? UTCMSLicenseId { get; set; }
        public string LastRejectedDesc { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }
        public string DrivingLicenseNumber { get; set; }
        /// <summary>
        /// Each certificate flag is its own bool?, so any mix, including all null, can occur.
        /// </summary>
        public bool? CertificateP1 { get; set; }
        public bool? CertificateP2 { get; set; }
        public bool? CertificateP3 { get; set; }
        public bool? CertificateVIP { get; set; }
        public bool? HasInsurance { get; set; }
        public bool? RequestInsurance { get; set; }
        public string InsuranceNumber { get; set; }
        /// <summary>
        /// A byte? holds 0 to 255 or null; an int such as 256 needs an explicit cast and, in an
        /// unchecked context, wraps to 0.
        /// </summary>
        public byte? SelftInsuranceTypeId { get; set; }
        public string PostalCode { get; set; }
        public int? DrivingLicenseValidationPeriodId { get; set; }
        public string UserName { get; set; }
        public bool? HasDriveSmartCard { get; set; }
        public bool? HasFreeZoneCarTag { get; set; }
        public int? EductionDegreeId { get; set; }
        public int? PhysicalConditionId { get; set; }
        public int? SacrificialStatusId { get; set; }
        public int? SoldiershipStatusId { get; set; }
        /// <summary>
        /// Gender is a bool? with three states; null stays distinct from false.
        /// </summary>
        public bool? Gender { get; set; }
        public string DriveSmartCardNumber { get; set; }
        public DateTime? DriverLicenseIssueDate { get; set; }
        public string PhoneNumber { get; set; }
        public string DrivingLicenceSerialNumber { get; set; }
        /// <summary>
        /// HealthCartNumber and HealthCartIssueDate are a separate pair from the HealthCard members
        /// above.
        /// </summary>
        public string HealthCartNumber { get; set; }
        public DateTime? HealthCartIssueDate { get; set; }
        public string LicenseStatusTitle { get; set; }
        public string LicenseTypeTitle { get; set; }
        public string LastAcceptedByUser { get; set; }
        public DateTime? LastAcceptedDate { get; set; }
        public string LastRejectedBy { get; set; }
        public DateTime? LastRejectedDate { get; set; }
        /// <summary>
        /// The service type title is carried next to UTCMSServiceTypeId with no link enforced
        /// between them.
        /// </summary>
        public string UtcmsServiceTypeTitle { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDriverLicensingList
    {
        /// <summary>
        /// DriverLicenseId and DriverId are again the only non-nullable value members of this list
        /// row.
        /// </summary>
        public string FullName { get; set; }
        public int DriverLicenseId { get; set; }
        public Guid? DriverLicenseGUID { get; set; }
        public int DriverId { get; set; }
        public int? LicenseStatusId { get; set; }
        public string LicenseNumber { get; set; }
        public string MunicipalityCode { get; set; }
        public string NationalCode { get; set; }
        public string MobileNumber { get; set; }
        public DateTime? LicenseDate { get; set; }
        public DateTime? RequestDate { get; set; }
        public string RequestByUser { get; set; }
        public string UTCMSResult { get; set; }
        public int? UTCMSResultCode { get; set; }
        public int? LicenseTypeId { get; set; }
        public DateTime? UTCMSExpireDate { get; set; }
        public bool? IsPaid { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public bool? IsNewLicense { get; set; }
        public int? UTCMSServiceTypeId { get; set; }
        public string UTCMSTrackingCode { get; set; }
        public int? UTCMSLicenseId { get; set; }
        public string LastRejectedDesc { get; set; }
        public string UserName { get; set; }
        public string LicenseStatusTitle { get; set; }
        public string LicenseTypeTitle { get; set; }
        /// <summary>
        /// VehicleId is nullable, so a row can carry a licence with no vehicle value, alongside
        /// nullable vehicle and company usernames.
        /// </summary>
        public int? VehicleId { get; set; }
        public string VehicleUserName { get; set; }
        public string CompanyUserName { get; set; }
        public string LastAcceptedByUser { get; set; }
        public string LastRejectedBy { get; set; }
        public DateTime? LastRejectedDate { get; set; }
        public DateTime? LastAcceptedDate { get; set; }
        public DateTime? UTCMSLastUpdate { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDriverLicensingWithConstTables
    {
        /// <summary>
        /// The leading title strings sit apart from the ids further down, such as EductionDegreeId,
        /// and no code here pairs them.
        /// </summary>
        public string EducationDegreeTitle { get; set; }
        public string SacrificeTitle { get; set; }
        public string PhysicalConditionTitle { get; set; }
        public string MilitaryTitle { get; set; }
        public string LicensingStatusTitle { get; set; }
        public string ProvinceTitle { get; set; }
        public string CityTitle { get; set; }
        public int DriverLicenseId { get; set; }
        public int DriverId { get; set; }
        public string LicenseNumber { get; set; }
        public string MunicipalityCode { get; set; }
        public int? FleetTypeId { get; set; }
        public string NationalCode { get; set; }
        public DateTime? BirthDate { get; set; }
        public string BirthPlaceCityCode { get; set; }
        public int? BirthPlaceCityId { get; set; }
        public int? BirthPlaceStateId { get; set; }
        public string MobileNumber { get; set; }
        public DateTime? LicenseDate { get; set; }
        public DateTime? RequestDate { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public int? LicenseStatusId { get; set; }
        public string RequestByUser { get; set; }
        public string UTCMSResult { get; set; }
        public int? UTCMSResultCode { get; set; }
        public DateTime? UTCMSLastUpdate { get; set; }
        public DateTime? LastAcceptedDate { get; set; }
        public bool? IsNewLicense { get; set; }
        public DateTime? HealthCardExpiredDate { get; set; }
        public DateTime? HealthCardIssueDate { get; set; }
        public string HealthCardNumber { get; set; }
        /// <summary>
        /// SentExpireMessageCnt is a short?, ranging from -32768 to 32767, so an int counter must
        /// be range-checked before it is stored here.
        /// </summary>
        public short? SentExpireMessageCnt { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        public int? LicenseTypeId { get; set; }
        public DateTime? UTCMSExpireDate { get; set; }
        public bool? IsPaid { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public int? UTCMSServiceTypeId { get; set; }
        public string UTCMSTrackingCode { get; set; }
        public int? UTCMSLicenseId { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }
        public string DrivingLicenseNumber { get; set; }
        public bool? CertificateP1 { get; set; }
        public bool? CertificateP2 { get; set; }
        public bool? CertificateP3 { get; set; }
        public bool? HasInsurance { get; set; }
        public bool? RequestInsurance { get; set; }
        public string InsuranceNumber { get; set; }
        /// <summary>
        /// As above, this byte? accepts only 0 to 255 or null.
        /// </summary>
        public byte? SelftInsuranceTypeId { get; set; }
        public string PostalCode { get; set; }
        public int? DrivingLicenseValidationPeriodId { get; set; }
        public bool? HasDriveSmartCard { get; set; }
        public bool? HasFreeZoneCarTag { get; set; }
        public int? EductionDegreeId { get; set; }
        public int? PhysicalConditionId { get; set; }
        public int? SacrificialStatusId { get; set; }
        public int? SoldiershipStatusId { get; set; }
        public bool? Gender { get; set; }
        public string DriveSmartCardNumber { get; set; }
        public string PhoneNumber { get; set; }
        public DateTime? DriverLicenseIssueDate { get; set; }
        public string DrivingLicenceSerialNumber { get; set; }
        public string HealthCartNumber { get; set; }
        public DateTime? HealthCartIssueDate { get; set; }
        public bool? CertificateVIP { get; set; }
        /// <summary>
        /// FleetType text and FleetTypeId are both kept; changing one does not change the other.
        /// </summary>
        public string FleetType { get; set; }
        public string DrivingLicenseValidationPeriodTitle { get; set; }
        public string SelfInsuranceTitle { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDriverLicensingWithVehiclesCount
    {
        /// <summary>
        /// DriverId and DriverLicenseId are the non-nullable keys of this row.
        /// </summary>
        public int DriverId { get; set; }
        public string FullName { get; set; }
        public string NationalCode { get; set; }
        public string MobileNumber { get; set; }
        public string DrivingLicenseNumber { get; set; }
        public DateTime? UTCMSExpireDate { get; set; }
        public string LicenseNumber { get; set; }
        public int? LicenseStatusId { get; set; }
        public DateTime? LicenseDate { get; set; }
        public int DriverLicenseId { get; set; }
        public DateTime? UTCMSLastUpdate { get; set; }
        /// <summary>
        /// VehiclesCount is nullable, so null, meaning no value, is not the same as a count of 0.
        /// </summary>
        public int? VehiclesCount { get; set; }
        public string UTCMSResult { get; set; }
        public string RequestByUser { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        /// <summary>
        /// UTCMSServiceType is a string, held separately from the numeric UTCMSServiceTypeId.
        /// </summary>
        public string UTCMSServiceType { get; set; }
        public bool? IsPaid { get; set; }
        public bool? IsNewLicense { get; set; }
        public int? LicenseTypeId { get; set; }
        public DateTime? RequestDate { get; set; }
        /// <summary>
        /// LicenseState is text beside the numeric LicenseStatusId, with no link enforced.
        /// </summary>
        public string LicenseState { get; set; }
        public string LastRejectedDesc { get; set; }
        public int? UTCMSServiceTypeId { get; set; }
        public string UTCMSTrackingCode { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDriverLicensing_HasNotValidLicense
    {
        /// <summary>
        /// Only DriverId is non-nullable; the name is split into Name and Family with no combined
        /// member.
        /// </summary>
        public int DriverId { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }
        public string NationalCode { get; set; }
        public string MobileNumber { get; set; }
        public string RequestedBy { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDrivers
    {
        public int DriverId { get; set; }
        public int? LicenseStatusId { get; set; }
        public string DriverFullName { get; set; }
        public string NationalCode { get; set; }
        public string MobileNumber { get; set; }
        public DateTime? BirthDate { get; set; }
        public string BirthPlaceCityCode { get; set; }
        public int? BirthPlaceCityId { get; set; }
        public int? BirthPlaceStateId { get; set; }
        public string DrivingLicenseNumber { get; set; }
        public string DrivingLicenceSerialNumber { get; set; }
        public bool? CertificateP1 { get; set; }
        public bool? CertificateP2 { get; set; }
        public bool? CertificateP3 { get; set; }
        public bool? CertificateVIP { get; set; }
        public bool? HasInsurance { get; set; }
        public bool? RequestInsurance { get; set; }
        public string InsuranceNumber { get; set; }
        public byte? SelftInsuranceTypeId { get; set; }
        public string PostalCode { get; set; }
        public int? DrivingLicenseValidationPeriodId { get; set; }
        public string UserName { get; set; }
        public bool? HasDriveSmartCard { get; set; }
        public bool? HasFreeZoneCarTag { get; set; }
        public int? EductionDegreeId { get; set; }
        public int? PhysicalConditionId { get; set; }
        public int? SacrificialStatusId { get; set; }
        public int? SoldiershipStatusId { get; set; }
        public int? FleetTypeId { get; set; }
        public bool? Gender { get; set; }
        public string DriveSmartCardNumber { get; set; }
        public string PhoneNumber { get; set; }
        public DateTime? DriverLicenseIssueDate { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public string HealthCartNumber { get; set; }
        public DateTime? HealthCartIssueDate { get; set; }
        public DateTime? CreateDate { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public string RequestedBy { get; set; }
        /// <summary>
        /// DriverGUID is a Guid?, so null and Guid.Empty are two different states.
        /// </summary>
        public Guid? DriverGUID { get; set; }
        public bool? IsDeleted { get; set; }
        public string LicenseStatusTitle { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwDriverVehiclesAccessIds
    {
        /// <summary>
        /// This mirrors vwCompanyVehiclesAccessIds for drivers: DriverId and VehicleId are
        /// non-nullable, so each instance links one driver to one vehicle.
        /// </summary>
        public int DriverId { get; set; }
        public string DrierUserName { get; set; }
        public int? DriverLicenseStatusId { get; set; }
        public int VehicleId { get; set; }
        public int? PlateNo { get; set; }
        public string VIN { get; set; }
        public int? VehicleLicenseStatusId { get; set; }
        public string VehicleUserName { get; set; }
        public bool? IsDeleted { get; set; }
        /// <summary>
        /// IsValidForUtcms is a bool?, so a check written as IsValidForUtcms == true is false for
        /// null.
        /// </summary>
        public bool? IsValidForUtcms { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwGeoLocations
    {
        public string RequestByUserName { get; set; }
        public int? RequestByUserId { get; set; }
        public string Keyword { get; set; }
        /// <summary>
        /// LocationId is a non-nullable long; it is the only value-type member here that always
        /// holds a value.
        /// </summary>
        public long LocationId { get; set; }
        public int? ProvinceId { get; set; }
        public int? CityId { get; set; }
        public string CodeMapper { get; set; }
        public string LocationTitle { get; set; }
        public string LocationAddress { get; set; }
        public string LocationNeighbourhood { get; set; }
        public int? LocationNeighbourhoodId { get; set; }
        public string LocationRegion { get; set; }
        public int? LocationRegionId { get; set; }
        public string LocationType { get; set; }
        public string LocationCategory { get; set; }
        /// <summary>
        /// LocationCategoryId is a long? while LocationTypeId is an int?, so the two ids differ in
        /// range.
        /// </summary>
        public long? LocationCategoryId { get; set; }
        public int? LocationTypeId { get; set; }
        public string LocationRouteName { get; set; }
        public string LocationRouteType { get; set; }
        public int? LocationMunicipalityZone { get; set; }
        public bool? LocationInTrafficZone { get; set; }
        public bool? LocationInOddEvenZone { get; set; }
        public string Province { get; set; }
        public string Country { get; set; }
        public string District { get; set; }
        public string Village { get; set; }
        /// <summary>
        /// The decimal coordinates keep exact decimal digits; no code here keeps them in agreement
        /// with GeoLocation.
        /// </summary>
        public decimal? Location_X { get; set; }
        public decimal? Location_Y { get; set; }
        /// <summary>
        /// DbGeography holds geodetic data and is built through its static factories, such as
        /// DbGeography.PointFromText with a coordinate system id; in well-known text a point is
        /// written POINT(longitude latitude), longitude first.
        /// </summary>
        public DbGeography GeoLocation { get; set; }
        public int? GeoProviderId { get; set; }
        /// <summary>
        /// GeoJsonResult is kept as raw text; nothing in this class parses it.
        /// </summary>
        public string GeoJsonResult { get; set; }
        public int? SerivceId { get; set; }
        /// <summary>
        /// IsUpdataed and LastUpdate are independent nullable members, so a flag may be set with no
        /// date.
        /// </summary>
        public bool? IsUpdataed { get; set; }
        public DateTime? LastUpdate { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwGroupPermissions
    {
        public string IconClassType { get; set; }
        public string MenuClassType { get; set; }
        public int? UserTypeId { get; set; }
        public bool? IsMenuItem { get; set; }
        /// <summary>
        /// GroupPermissionId, SecurityGroupId and ApplicationPageId always hold values, so each
        /// instance ties one security group to one page.
        /// </summary>
        public int GroupPermissionId { get; set; }
        public int SecurityGroupId { get; set; }
        public int ApplicationPageId { get; set; }
        /// <summary>
        /// A check written as IsEdit == true or IsShow == true is false when the flag is null, so a
        /// null flag fails such checks like false does.
        /// </summary>
        public bool? IsEdit { get; set; }
        public bool? IsShow { get; set; }
        public string PageName { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// ParentId is nullable, so a row can carry no parent value.
        /// </summary>
        public int? ParentId { get; set; }
        public string Description { get; set; }
        public string DevDesc { get; set; }
    }
}
namespace Elrarel.Web.DAL
{
    public partial class vwIncome
    {
        /// <summary>
        /// Date is non-nullable while BillDate may be null, so the two dates are not
        /// interchangeable.
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary>
        /// A long? sum can exceed int.MaxValue, 2,147,483,647; for example, 3,000,000,000 fits here
        /// but would overflow an int.
        /// </summary>
        public long? SumOfAmount { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public DateTime? BillDate { get; set; }
    }
}

namespace Elrarel.Web.DAL
{
    public partial class vwLCount
    {
        /// <summary>
        /// VehicleId is non-nullable, so every instance names one vehicle.
        /// </summary>
        public int VehicleId { get; set; }
        /// <summary>
        /// cnt is an int?, so a row may carry a vehicle with no count value, which differs from 0.
        /// </summary>
        public int? cnt { get; set; }
    }
}
