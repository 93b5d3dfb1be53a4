/*
 * Holds one motorcycle license as a flat set of columns. These cover vehicle identifiers,
 * insurance, owner personal and contact data, account fields, driver insurance and license
 * details, and result and acceptance fields. Like Licensing, it has no navigation properties, and
 * linked rows are reached only through integer keys.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class MotorcycleLicensing
{

    public  int MotorcycleLicensingId { get; set; }

    /// <summary>
    /// MotorcycleId is a non-nullable int, so an unset value reads as 0 rather than null.
    /// </summary>
    public  int MotorcycleId { get; set; }

    public  Nullable<int> LicensingStatus { get; set; }

    public  string Vin { get; set; }

    public  Nullable<int> PlateNo { get; set; }

    public  string Capacity { get; set; }

    public  string EngineNumber { get; set; }

    public  string ChassisNumber { get; set; }

    public  string InsuranceNumber { get; set; }

    /// <summary>
    /// InsuranceDate and BirthDate are nullable DateTime here, while Licensing stores the same
    /// names as strings. Code that copies between the two classes must parse or format these
    /// values.
    /// </summary>
    public  Nullable<System.DateTime> InsuranceDate { get; set; }

    public  Nullable<int> CarHashAICard { get; set; }

    public  Nullable<int> NavyType { get; set; }

    public  Nullable<int> NavyControl { get; set; }

    public  Nullable<int> OwnerShipType { get; set; }

    public  string NationalCode { get; set; }

    public  Nullable<System.DateTime> BirthDate { get; set; }

    public  Nullable<int> DegreeEducationId { get; set; }

    public  Nullable<int> SacrificialStatusId { get; set; }

    public  Nullable<int> PhysicalConditionId { get; set; }

    public  Nullable<int> MilitaryServiceStatusId { get; set; }

    public  string OrganizationName { get; set; }

    public  string NationalId { get; set; }

    public  string PhoneNumber { get; set; }

    public  string MobileNumber { get; set; }

    public  string Email { get; set; }

    public  Nullable<int> BirthCityId { get; set; }

    public  Nullable<int> BirthStateId { get; set; }

    public  Nullable<System.DateTime> RequestDate { get; set; }

    public  string RequestByUser { get; set; }

    public  string AccountNationalCode { get; set; }

    public  string AccountCardNumber { get; set; }

    public  string AccountShebaNo { get; set; }

    public  Nullable<int> AccountIsOwner { get; set; }

    public  Nullable<int> AccountGuildIdInt { get; set; }

    public  string AccountDocRegNum { get; set; }

    public  Nullable<int> RegYear { get; set; }

    public  Nullable<int> RegMonth { get; set; }

    public  Nullable<int> RegDay { get; set; }

    public  string FleetResult { get; set; }

    public  string AcceptByUser { get; set; }

    public  Nullable<int> InsuranceId { get; set; }

    public  string PostalCode { get; set; }

    public  string MotorcycleOwnerUsername { get; set; }

    public  string MotorcycleLicensingOwnerUsername { get; set; }

    public  string Tip { get; set; }

    public  string Type { get; set; }

    /// <summary>
    /// Inside this class's method bodies, the simple name System binds to this string property, so
    /// code that uses the namespace there needs the global::System prefix. Type names in
    /// declarations, such as System.DateTime, are not affected.
    /// </summary>
    public  string System { get; set; }

    public  Nullable<int> UsageID { get; set; }

    public  string Color { get; set; }

    public  Nullable<System.DateTime> ExpireData { get; set; }

    public  string MotorcycleLicensingNumber { get; set; }

    public  Nullable<System.DateTime> LicensingDate { get; set; }

    /// <summary>
    /// GetFacilities and CheckOperator are nullable bools, so null is a case of its own next to
    /// true and false.
    /// </summary>
    public  Nullable<bool> GetFacilities { get; set; }

    public  string FullName { get; set; }

    public  Nullable<int> EngineTypeId { get; set; }

    public  string TechnicalDiagnosisCardNumber { get; set; }

    public  string TechnicalDiagnosisCardDate { get; set; }

    public  Nullable<bool> CheckOperator { get; set; }

    public  Nullable<int> DriverInsuranceType { get; set; }

    public  Nullable<int> DriverInsuranceCompany { get; set; }

    public  string DriverInsuranceNumber { get; set; }

    public  string DriverLicensingNumber { get; set; }

    public  Nullable<System.DateTime> DriverLicensingDate { get; set; }

    public  Nullable<int> DrivingLicenseValidationPeriodId { get; set; }

    /// <summary>
    /// AccountBirthDate is a string, unlike the DateTime BirthDate above, so the two dates need
    /// different handling.
    /// </summary>
    public  string AccountBirthDate { get; set; }

    public  Nullable<bool> IsDeleted { get; set; }

    public  string CodeMapper { get; set; }

}

}
