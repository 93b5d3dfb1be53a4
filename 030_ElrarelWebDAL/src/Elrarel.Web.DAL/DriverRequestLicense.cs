/*
 * Carries one driver licence request keyed by UtcmsDriverRequestId. It holds personal, address and
 * birthplace data, certificate and insurance flags, image ids, licence and health card dates and
 * numbers, expert edit and issue records, and the request status and type. Further fields hold
 * resolution data, the requesting user names, registration day parts and import error text.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class DriverRequestLicense
{

    /// <summary>
    /// A long key, wider than the int keys of Drivers and DriverLicensing; copying it into an int
    /// field overflows for values above 2,147,483,647.
    /// </summary>
    public long UtcmsDriverRequestId { get; set; }

    public string Address { get; set; }

    public string AddressCityName { get; set; }

    public string AddressProvinceName { get; set; }

    public string AddressTownshipName { get; set; }

    public Nullable<System.DateTime> BirthDate { get; set; }

    public Nullable<int> BirthPlaceCityId { get; set; }

    public Nullable<int> BirthPlaceProvinceId { get; set; }

    /// <summary>
    /// Images are referenced by nullable long ids here; the class holds no image content.
    /// </summary>
    public Nullable<long> CertificateBackImageId { get; set; }

    public Nullable<long> CertificateFrontImageId { get; set; }

    public Nullable<bool> CertificateP1 { get; set; }

    public Nullable<bool> CertificateP2 { get; set; }

    public Nullable<bool> CertificateP3 { get; set; }

    public Nullable<bool> CertificateVIP { get; set; }

    public Nullable<System.DateTime> CreationDate { get; set; }

    public string DriveSmartCardNumber { get; set; }

    public Nullable<int> DriverLicenseExpirePeriodId { get; set; }

    public Nullable<int> DriverLicenseExtendPeriodId { get; set; }

    public Nullable<long> DriverRequestId { get; set; }

    public Nullable<System.DateTime> DrivingLicenseIssueDate { get; set; }

    public string DrivingLicenseNumber { get; set; }

    public Nullable<int> DrivingLicenseValidationPeriodId { get; set; }

    public Nullable<int> EducationDegreeId { get; set; }

    public string EmailField { get; set; }

    public string ExpertDescription { get; set; }

    public string Family { get; set; }

    public string FatherName { get; set; }

    /// <summary>
    /// A single string, not a collection; this class does not parse its format.
    /// </summary>
    public string FleetTypeList { get; set; }

    /// <summary>
    /// A nullable int here but Nullable&lt;bool&gt; on Drivers, so copying between the two needs an
    /// explicit mapping.
    /// </summary>
    public Nullable<int> Gender { get; set; }

    public Nullable<bool> HasDriveSmartCard { get; set; }

    public Nullable<bool> HasInsurance { get; set; }

    public Nullable<System.DateTime> HealthCardExpiredDate { get; set; }

    public Nullable<long> HealthCardImageId { get; set; }

    public Nullable<System.DateTime> HealthCardIssueDate { get; set; }

    public string IdentityNo { get; set; }

    public string InsuranceNumber { get; set; }

    public Nullable<int> InsuranceTypeId { get; set; }

    public Nullable<long> JobDoneImageId { get; set; }

    public Nullable<System.DateTime> LastConfirmDate { get; set; }

    public Nullable<System.DateTime> LastEditDate { get; set; }

    public Nullable<int> LastEditExpertId { get; set; }

    public Nullable<System.DateTime> LastEditLicenseDate { get; set; }

    public Nullable<int> LastEditLicenseExpertId { get; set; }

    public Nullable<System.DateTime> LicenseIssueDate { get; set; }

    public Nullable<int> LicenseIssueExpertId { get; set; }

    public string LicenseNumber { get; set; }

    public string LicenseSerialNumber { get; set; }

    public Nullable<System.DateTime> LicenseStartDate { get; set; }

    public Nullable<long> MisdiagnosisImageId { get; set; }

    /// <summary>
    /// Numeric, unlike the string MobileNumber on Drivers and DriverLicensing, so a leading zero is
    /// lost: parsing "0123" stores 123.
    /// </summary>
    public Nullable<long> MobileNumber { get; set; }

    public Nullable<int> MunicipalityId { get; set; }

    public string Name { get; set; }

    public string NationalCode { get; set; }

    public Nullable<long> PersonPicId { get; set; }

    /// <summary>
    /// Numeric like MobileNumber, while Drivers keeps PhoneNumber as a string.
    /// </summary>
    public Nullable<long> PhoneNumber { get; set; }

    public Nullable<int> PhysicalConditionId { get; set; }

    public string PostalCode { get; set; }

    public Nullable<int> ProvinceId { get; set; }

    public Nullable<bool> RequestInsurance { get; set; }

    public Nullable<int> RequestStatus { get; set; }

    public Nullable<int> RequestType { get; set; }

    public Nullable<int> SacrificeStatusId { get; set; }

    public string ServiceCityName { get; set; }

    public Nullable<long> SoldershipImageId { get; set; }

    public Nullable<int> SoldiershipStatusId { get; set; }

    /// <summary>
    /// A decimal rather than an integer type, so it can hold more digits than a long; the type does
    /// not rule out fractional values.
    /// </summary>
    public Nullable<decimal> TrackingCode { get; set; }

    public string LstLMS_CarInfo { get; set; }

    public Nullable<System.DateTime> InsertDate { get; set; }

    public Nullable<int> RegYear { get; set; }

    public Nullable<int> RegMonth { get; set; }

    public Nullable<int> RegDay { get; set; }

    public Nullable<int> TotalCount { get; set; }

    public Nullable<bool> IsResolved { get; set; }

    public string ResolvedByUserName { get; set; }

    /// <summary>
    /// A nullable int set independently of IsResolved; this class does not require one to be set
    /// when the other is true.
    /// </summary>
    public Nullable<int> ResolvedLicesningId { get; set; }

    public string RequestByUser { get; set; }

    public string RequestedBy_OfficeUsername { get; set; }

    public Nullable<int> DevCode { get; set; }

    public string DevDesc { get; set; }

    /// <summary>
    /// Free text; the class imposes no length or format.
    /// </summary>
    public string ImportErrors { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
