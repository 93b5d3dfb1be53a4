// UTCMS data contracts (svcutil style), with the members this program reads or sets. UTCMS's WSDL is not in the tree:
// names come from the callers, types from the 030 entities that mirror them; XML namespaces are the default ones.
namespace Elrarel.Utcms.ManageRequestService
{
    using System;
    using System.Collections.Generic;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_DriverRequestViewModel")]
    public partial class LMS_DriverRequestViewModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressCityName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressProvinceName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressTownshipName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? BirthDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? BirthPlaceCityId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? BirthPlaceProvinceId { get; set; }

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
        public int? DriverLicenseExpirePeriodId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? DriverLicenseExtendPeriodId { get; set; }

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
        public int? EducationDegreeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpertDescription { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Family { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FatherName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<int> FleetTypeList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Gender { get; set; }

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
        public string IdentityNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InsuranceNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? InsuranceTypeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JobDoneImageId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? LastConfirmDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? LastEditDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? LastEditExpertId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? LastEditLicenseDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? LastEditLicenseExpertId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? LicenseIssueExpertId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseSerialNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? LicenseStartDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<LMS_CarInfo> lstLMS_CarInfo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? MisdiagnosisImageId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? MobileNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? MunicipalityId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NationalCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PersonPicId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PhoneNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? PhysicalConditionId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostalCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ProvinceId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? RequestInsurance { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? RequestStatus { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? RequestType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? SacrificeStatusId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceCityName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? SoldershipImageId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? SoldiershipStatusId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? TotalCount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? TrackingCode { get; set; }
    }
}
