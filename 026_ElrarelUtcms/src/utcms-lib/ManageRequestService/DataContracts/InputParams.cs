// UTCMS data contracts (svcutil style), with the members this program reads or sets. UTCMS's WSDL is not in the tree:
// names come from the callers, types from the 030 entities that mirror them; XML namespaces are the default ones.
namespace Elrarel.Utcms.ManageRequestService
{
    using System;
    using System.Collections.Generic;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CancelCompanyRequestLicenseInputDto")]
    public partial class CancelCompanyRequestLicenseInputDto : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Cancel_Params")]
    public partial class Cancel_Params : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte cancelReasonId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte CancelType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string expertDescription { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAccepted { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal trackingCode { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateCompanyRequestLicenseInputDto")]
    public partial class CreateCompanyRequestLicenseInputDto : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DriverLicenceCancelInputDto")]
    public partial class DriverLicenceCancelInputDto : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CancelReasonId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpertDescription { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAccepted { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TrackingCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Extends_Params")]
    public partial class Extends_Params : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<int> _cityList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAccepted { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte licenseExpirePeriodId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte licenseExtendPeriodId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? licenseIssueDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string licenseNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<int> licenseUsageTypeList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime rqsCarInsuranceDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarInsuranceNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime rqsCarTechnicalDiagnosisDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsCarTechnicalDiagnosisNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rqsDescription { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte rqsRequsetType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal rqsTrackingCode { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCancelCompanyLicensePendingInputDto")]
    public partial class GetCancelCompanyLicensePendingInputDto : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCompanyRequestLicenseInputDto")]
    public partial class GetCompanyRequestLicenseInputDto : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLmsImageInputDto")]
    public partial class GetLmsImageInputDto : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TrackingCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMSDriverRequestFilesAndHealthcardViewModel")]
    public partial class LMSDriverRequestFilesAndHealthcardViewModel : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMSDriverRequestInputViewModel")]
    public partial class LMSDriverRequestInputViewModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpertDescription { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int licenseExpirePeriodId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime licenseIssueDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string licenseNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte LMSRequestType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TrackingCode { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SvcImageUploadParams")]
    public partial class SvcImageUploadParams : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int fileTypeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] fileValue { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadCompanyRequestFileInputDto")]
    public partial class UploadCompanyRequestFileInputDto : object
    {
    }
}
