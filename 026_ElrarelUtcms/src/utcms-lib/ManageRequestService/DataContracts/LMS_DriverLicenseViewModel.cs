// UTCMS data contracts (svcutil style), with the members this program reads or sets. UTCMS's WSDL is not in the tree:
// names come from the callers, types from the 030 entities that mirror them; XML namespaces are the default ones.
namespace Elrarel.Utcms.ManageRequestService
{
    using System;
    using System.Collections.Generic;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_DriverLicenseViewModel")]
    public partial class LMS_DriverLicenseViewModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ActivationStatus { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? CertificateBackImageId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? CertificateFrontImageId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CertificateP1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CertificateP2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CertificateP3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CertificateVIP { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? CreationDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? DriverLicenseId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? DriverRequestId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DriveSmartCardNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? DrivingLicenseIssueDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DrivingLicenseNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? DrivingLicenseValidationPeriodId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ExpireDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? HasDriveSmartCard { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? HasInsurance { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? HealthCardExpiredDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? HealthCardImageId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? HealthCardIssueDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InsuranceNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? InsuranceType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JobDoneImageId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? LastIssueExpertId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseSerialNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? LicenseStatus { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<LMS_CarInfo> lstLMS_CarInfo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? MisdiagnosisImageId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? MobileNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? MunicipalityId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NationalCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? PersonId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PhoneNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? RegisterDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? RequestInsurance { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? SoldershipImageId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? StartDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? TrackingCode { get; set; }
    }
}
