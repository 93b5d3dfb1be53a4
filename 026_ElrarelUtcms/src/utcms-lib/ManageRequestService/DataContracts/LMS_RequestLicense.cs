// UTCMS data contracts (svcutil style), with the members this program reads or sets. UTCMS's WSDL is not in the tree:
// names come from the callers, types from the 030 entities that mirror them; XML namespaces are the default ones.
namespace Elrarel.Utcms.ManageRequestService
{
    using System;
    using System.Collections.Generic;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_RequestLicense")]
    public partial class LMS_RequestLicense : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? CarTypeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyNationalCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? CreationDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? FleetOwnershipTypeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NationalCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OperationId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] PromissoryImage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? PromissoryImageFileType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PromissoryTreasuryNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? RequestInquiryStatus { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestInquiryStatusTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RequestLicenseId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsActiveStatusOfCompany { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsBirthCityId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsBirthCityTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? rqsBirthDay { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsBirthProvinceId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsBirthProvinceTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarAICardNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarCapacity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] rqsCarCardBackImg { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsCarCardBackImgFileType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] rqsCarCardImg { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsCarCardImgFileType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsCarCategory { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarCategoryTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarChassisNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarColor { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] rqsCarCommitmentGPSImg { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsCarCommitmentGPSImgFileType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarFuelPAN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsCarFuelType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarFuelTypeTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] rqsCarGoodWorkDoneImg { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsCarGoodWorkDoneImgFileType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? rqsCarHasAICard { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? rqsCarHasGPS { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? rqsCarInsuranceDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] rqsCarInsuranceImg { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsCarInsuranceImgFileType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarInsuranceNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarMotorNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? rqsCarOwnershipIsDriver { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsCarProductDateType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarProductDateTypeTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? rqsCarProductDateYear { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarSystem { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? rqsCarTechnicalDiagnosisDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] rqsCarTechnicalDiagnosisImg { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsCarTechnicalDiagnosisImgFileType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarTechnicalDiagnosisNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarTip { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsCarUsage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarUsageTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsCharacterNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCompanyName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? rqsCreationDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsDegreeOfEducation { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsDegreeOfEducationTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsEmail { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? rqsEstablishedDateOfCompany { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsFatherName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsFirstTwoNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsFleetOwnershipType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsFleetOwnershipTypeTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsFleetTypeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsFleetTypeTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsFreeZoneCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? rqsFreeZoneNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsFreeZoneTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? rqsFreeZoneTwoDigit { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsGender { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsGenderTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsHealthStatus { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsHealthStatusTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsIdentityNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsIRTwoNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsLastName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsMinicipalityId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsMinicipalityTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? rqsMobileNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsNationalCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsNationalCorporationCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsOrganizationName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] rqsPersonImage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsPersonImageFileType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsPlaceAddressStr { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsPlaceCityStr { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsPlaceOfCompany { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsPlaceOfIssue { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsPlacePostalCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsPlaceProvinceStr { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsPlaceTownShipStr { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsProvinceId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsProvinceTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? rqsRegisterDateOfCompany { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsRequestType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsSacrificialStatus { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsSacrificialStatusTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? rqsSecondThreeNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsSoldiershipStatusId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsSoldiershipStatusTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short? rqsStatus { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsStatusTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? rqsTelNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? rqsTrackingCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsVIN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte Status { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? TotalCount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TrackingCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? VehicleTypeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VIN { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_CarInfo")]
    public partial class LMS_CarInfo : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? IRCarTagPart1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? IRCarTagPart2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? IRCarTagPart3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short? IRCarTagPart4 { get; set; }
    }
}
