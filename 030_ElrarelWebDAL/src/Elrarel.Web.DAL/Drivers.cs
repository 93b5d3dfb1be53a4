/*
 * Holds a driver's record. It covers name and identity data, a birthplace code and ids, the
 * licence number, serial and issue date, and certificate and insurance flags. It also keeps smart
 * card and free zone tag flags, status ids for education, physical condition, sacrifice and
 * soldiership, a fleet type id, health card data, creation and registration day parts, and the
 * requesting user names.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class Drivers
{

    /// <summary>
    /// A non-nullable key; an unset instance holds 0.
    /// </summary>
    public int DriverId { get; set; }

    public Nullable<int> LicenseStatusId { get; set; }

    public string Name { get; set; }

    public string Family { get; set; }

    public string NationalCode { get; set; }

    public string MobileNumber { get; set; }

    public Nullable<System.DateTime> BirthDate { get; set; }

    public string BirthPlaceCityCode { get; set; }

    public Nullable<int> BirthPlaceCityId { get; set; }

    public Nullable<int> BirthPlaceStateId { get; set; }

    public string DrivingLicenseNumber { get; set; }

    public string DrivingLicenceSerialNumber { get; set; }

    public Nullable<bool> CertificateP1 { get; set; }

    public Nullable<bool> CertificateP2 { get; set; }

    public Nullable<bool> CertificateP3 { get; set; }

    public Nullable<bool> CertificateVIP { get; set; }

    public Nullable<bool> HasInsurance { get; set; }

    public Nullable<bool> RequestInsurance { get; set; }

    public string InsuranceNumber { get; set; }

    /// <summary>
    /// A nullable byte, so values run from 0 to 255. Assigning a larger int needs a cast, which
    /// wraps in an unchecked context and throws OverflowException in a checked one.
    /// </summary>
    public Nullable<byte> SelftInsuranceTypeId { get; set; }

    public string PostalCode { get; set; }

    public Nullable<int> DrivingLicenseValidationPeriodId { get; set; }

    public string UserName { get; set; }

    public Nullable<bool> HasDriveSmartCard { get; set; }

    public Nullable<bool> HasFreeZoneCarTag { get; set; }

    public Nullable<int> EductionDegreeId { get; set; }

    public Nullable<int> PhysicalConditionId { get; set; }

    public Nullable<int> SacrificialStatusId { get; set; }

    public Nullable<int> SoldiershipStatusId { get; set; }

    public Nullable<int> FleetTypeId { get; set; }

    /// <summary>
    /// Nullable&lt;bool&gt; here but Nullable&lt;int&gt; on DriverRequestLicense. This class does
    /// not define which boolean value stands for which gender.
    /// </summary>
    public Nullable<bool> Gender { get; set; }

    public string DriveSmartCardNumber { get; set; }

    public string PhoneNumber { get; set; }

    public Nullable<System.DateTime> DriverLicenseIssueDate { get; set; }

    /// <summary>
    /// Year, month and day are held apart; they are not checked to form a real date or to match
    /// CreateDate.
    /// </summary>
    public Nullable<int> RegYear { get; set; }

    public Nullable<int> RegMonth { get; set; }

    public Nullable<int> RegDay { get; set; }

    public string HealthCartNumber { get; set; }

    public Nullable<System.DateTime> HealthCartIssueDate { get; set; }

    public Nullable<System.DateTime> CreateDate { get; set; }

    public Nullable<int> DevCode { get; set; }

    public string DevDesc { get; set; }

    public string RequestedBy_OfficeUsername { get; set; }

    public string RequestedBy { get; set; }

    /// <summary>
    /// A nullable Guid kept alongside the int DriverId. This class does not generate it, so a new
    /// instance holds null.
    /// </summary>
    public Nullable<System.Guid> DriverGUID { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
