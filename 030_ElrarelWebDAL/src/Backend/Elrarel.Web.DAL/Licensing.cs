/*
 * Holds one license record as a flat set of columns. These cover vehicle identifiers, insurance
 * and technical card details, owner personal and contact data, account fields, status and workflow
 * fields, and a group of UTCMS-prefixed fields. There are no navigation properties, so statuses,
 * license types, periods and other related rows are reached only through their integer keys.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class Licensing
{

    public  int LicensingId { get; set; }

    /// <summary>
    /// LicenseStatusId is a plain nullable int. Any value can be stored here, including one that
    /// has no matching status row.
    /// </summary>
    public  Nullable<int> LicenseStatusId { get; set; }

    public  string Vin { get; set; }

    public  Nullable<int> PlateNo { get; set; }

    public  Nullable<int> VehicleId { get; set; }

    public  string Capacity { get; set; }

    public  string EngineNumber { get; set; }

    public  string ChassisNumber { get; set; }

    public  string InsuranceNumber { get; set; }

    /// <summary>
    /// InsuranceDate, TechnicalDiagnosisCardDate and BirthDate are strings, not DateTime. They hold
    /// whatever text format the writer used, so they must be parsed before they can be compared or
    /// sorted as dates.
    /// </summary>
    public  string InsuranceDate { get; set; }

    public  string TechnicalDiagnosisCardNumber { get; set; }

    public  string TechnicalDiagnosisCardDate { get; set; }

    public  string LicenseNumber { get; set; }

    public  Nullable<System.DateTime> LicenseDate { get; set; }

    public  Nullable<int> CarHashAICard { get; set; }

    public  Nullable<int> FleetTypeId { get; set; }

    public  Nullable<int> OwnerShipTypeId { get; set; }

    public  Nullable<int> CarUsageId { get; set; }

    public  string NationalCode { get; set; }

    public  string CityBirth { get; set; }

    public  string BirthDate { get; set; }

    public  Nullable<int> EducationDegreeId { get; set; }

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

    public  string AccountDocRegNum { get; set; }

    /// <summary>
    /// RegYear, RegMonth and RegDay are three independent ints with no range checks. A combination
    /// such as month 13 can be stored even though no date matches it.
    /// </summary>
    public  Nullable<int> RegYear { get; set; }

    public  Nullable<int> RegMonth { get; set; }

    public  Nullable<int> RegDay { get; set; }

    /// <summary>
    /// The UTCMS-prefixed result text, code, service type, tracking code, license id, last update
    /// and expiry are separate columns. Nothing here keeps them consistent with each other.
    /// </summary>
    public  string UTCMSResult { get; set; }

    public  Nullable<int> UTCMSResultCode { get; set; }

    public  Nullable<int> UTCMSServiceTypeId { get; set; }

    public  string UTCMSTrackingCode { get; set; }

    public  Nullable<int> UTCMSLicenseId { get; set; }

    public  Nullable<System.DateTime> UTCMSLastUpdate { get; set; }

    public  string LastAcceptedByUser { get; set; }

    public  Nullable<System.DateTime> LastAcceptedDate { get; set; }

    public  Nullable<int> InsuranceCompanyId { get; set; }

    public  string PostalCode { get; set; }

    public  Nullable<System.DateTime> ExpireDateRequestByUser { get; set; }

    public  Nullable<System.DateTime> ExpireDateConfirm { get; set; }

    public  Nullable<int> VehicleTypeId { get; set; }

    public  Nullable<int> CarTypeId { get; set; }

    public  Nullable<System.DateTime> AccountOwnerBirthDate { get; set; }

    public  Nullable<int> CarCategoryId { get; set; }

    public  Nullable<int> FuelTypeId { get; set; }

    public  Nullable<System.DateTime> UTCMSExpireDate { get; set; }

    public  Nullable<int> InternalCode { get; set; }

    public  Nullable<int> DevCode { get; set; }

    public  string DevDesc { get; set; }

    public  Nullable<int> LicenseTypeId { get; set; }

    public  string RequestedBy_OfficeUsername { get; set; }

    public  Nullable<bool> IsNewLicense { get; set; }

    public  Nullable<bool> IsPaid { get; set; }

    /// <summary>
    /// LicensingGUID is nullable, so rows without a GUID are valid and any lookup by it must handle
    /// null.
    /// </summary>
    public  Nullable<System.Guid> LicensingGUID { get; set; }

    public  string LastRejectedDesc { get; set; }

    public  string LastRejectedBy { get; set; }

    public  Nullable<System.DateTime> LastRejectedDate { get; set; }

    /// <summary>
    /// LastWorkFlowActionTypeId is a short, unlike the int keys around it, so values above 32767 do
    /// not fit.
    /// </summary>
    public  Nullable<short> LastWorkFlowActionTypeId { get; set; }

    public  Nullable<int> LicensePeriodId { get; set; }

    public  Nullable<System.DateTime> UtcmsCreateDate { get; set; }

    public  Nullable<System.DateTime> ElrarelCreateDate { get; set; }

    public  Nullable<System.DateTime> UtcmsAcceptDate { get; set; }

    public  Nullable<bool> HasSipaad { get; set; }

    public  Nullable<int> UtcmsRequestTypeId { get; set; }

    /// <summary>
    /// IsDeleted is a nullable bool, so readers must handle three states: true, false and unset.
    /// </summary>
    public  Nullable<bool> IsDeleted { get; set; }

    public  string CodeMapper { get; set; }

}

}
