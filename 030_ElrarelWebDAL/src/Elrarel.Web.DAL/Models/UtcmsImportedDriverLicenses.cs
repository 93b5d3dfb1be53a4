/*
 * Holds a full imported driver license: personal details, license and certificate data,
 * health-card and insurance dates, image ids and the local ids it was matched to, all as nullable
 * auto-properties. Image fields carry only long ids, not bytes, and the vehicle list is kept as
 * one string in Vehicles.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class UtcmsImportedDriverLicenses
    {
        public long Id { get; set; }
        public Nullable<int> ActivationStatus { get; set; }
        public Nullable<long> CertificateBackImageId { get; set; }
        public Nullable<long> CertificateFrontImageId { get; set; }
        /// <summary>
        /// CertificateP1, P2, P3 and VIP are four separate nullable flags, and nothing here makes
        /// them exclusive, so any combination can be stored, including all null.
        /// </summary>
        public Nullable<bool> CertificateP1 { get; set; }
        public Nullable<bool> CertificateP2 { get; set; }
        public Nullable<bool> CertificateP3 { get; set; }
        public Nullable<bool> CertificateVIP { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public string DriveSmartCardNumber { get; set; }
        public Nullable<long> DriverLicenseId { get; set; }
        public Nullable<long> DriverRequestId { get; set; }
        public Nullable<System.DateTime> DrivingLicenseIssueDate { get; set; }
        public string DrivingLicenseNumber { get; set; }
        public Nullable<int> DrivingLicenseValidationPeriodId { get; set; }
        /// <summary>
        /// StartDate, ExpireDate and the health-card dates are unchecked. A null date in a lifted
        /// comparison such as ExpireDate &lt; DateTime.Now yields false, so a null expiry never
        /// reads as past.
        /// </summary>
        public Nullable<System.DateTime> ExpireDate { get; set; }
        public string FirstName { get; set; }
        public Nullable<bool> HasDriveSmartCard { get; set; }
        public Nullable<bool> HasInsurance { get; set; }
        public Nullable<System.DateTime> HealthCardExpiredDate { get; set; }
        public Nullable<long> HealthCardImageId { get; set; }
        public Nullable<System.DateTime> HealthCardIssueDate { get; set; }
        public string InsuranceNumber { get; set; }
        public Nullable<int> InsuranceType { get; set; }
        public Nullable<long> JobDoneImageId { get; set; }
        public Nullable<int> LastIssueExpertId { get; set; }
        public string LastName { get; set; }
        public string LicenseNumber { get; set; }
        public string LicenseSerialNumber { get; set; }
        public Nullable<int> LicenseStatus { get; set; }
        public Nullable<long> MisdiagnosisImageId { get; set; }
        /// <summary>
        /// MobileNumber and PhoneNumber are long, so leading zeros are dropped; for example, 0123
        /// is stored as 123.
        /// </summary>
        public Nullable<long> MobileNumber { get; set; }
        public Nullable<int> MunicipalityId { get; set; }
        public string NationalCode { get; set; }
        public Nullable<int> PersonId { get; set; }
        public Nullable<long> PhoneNumber { get; set; }
        public Nullable<System.DateTime> RegisterDate { get; set; }
        public Nullable<bool> RequestInsurance { get; set; }
        public Nullable<long> SoldershipImageId { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<decimal> TrackingCode { get; set; }
        public string Vehicles { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<int> DriverId { get; set; }
        public Nullable<int> DriverLicensingId { get; set; }
        public Nullable<long> CartableId { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
