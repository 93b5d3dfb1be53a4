// UTCMS data contracts (svcutil style), with the members this program reads or sets. UTCMS's WSDL is not in the tree:
// names come from the callers, types from the 030 entities that mirror them; XML namespaces are the default ones.
namespace Elrarel.Utcms.ManageRequestService
{
    using System;
    using System.Collections.Generic;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CancelReasonBMResult")]
    public partial class CancelReasonBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<CancelReasonBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CarGroupBMResult")]
    public partial class CarGroupBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<CarGroupBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CityBMResult")]
    public partial class CityBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<CityBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EducationDegreeBMResult")]
    public partial class EducationDegreeBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<EducationDegreeBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMSDriverRequestClientBMResult")]
    public partial class LMSDriverRequestClientBMResult : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_CancelDriverLicenseBMResult")]
    public partial class LMS_CancelDriverLicenseBMResult : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_DriverLicenseBMResult")]
    public partial class LMS_DriverLicenseBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<LMS_DriverLicenseViewModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_DriverLicense_ModifyCertificateBMResult")]
    public partial class LMS_DriverLicense_ModifyCertificateBMResult : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_DriverRequestBMResult")]
    public partial class LMS_DriverRequestBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<LMS_DriverRequestViewModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_LicenseResult")]
    public partial class LMS_LicenseResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<LMS_License> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_ModifyDriverCarBMResult")]
    public partial class LMS_ModifyDriverCarBMResult : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_ModifyLicenseResult")]
    public partial class LMS_ModifyLicenseResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<LMS_ModifyLicense> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_RequestLicenseResult")]
    public partial class LMS_RequestLicenseResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<LMS_RequestLicense> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseExpiredPeriodBMResult")]
    public partial class LicenseExpiredPeriodBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<LicenseExpiredPeriodBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseExtendPeriodBMResult")]
    public partial class LicenseExtendPeriodBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<LicenseExtendPeriodBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseUsageTypeBMResult")]
    public partial class LicenseUsageTypeBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<LicenseUsageTypeBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListResultOfCompanyRequestListDtotowsB58v")]
    public partial class ListResultOfCompanyRequestListDtotowsB58v : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListResultOfGetCompanyRequestLicenseResultDtotowsB58v")]
    public partial class ListResultOfGetCompanyRequestLicenseResultDtotowsB58v : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListResultOfLmsImageResultDtotowsB58v")]
    public partial class ListResultOfLmsImageResultDtotowsB58v : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<LmsImageResultDto> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LmsLicenceServiceResult")]
    public partial class LmsLicenceServiceResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ResultCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultMessage { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MunicipalityBMResult")]
    public partial class MunicipalityBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<MunicipalityBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PhysicalConditionBMResult")]
    public partial class PhysicalConditionBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<PhysicalConditionBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvinceBMResult")]
    public partial class ProvinceBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<ProvinceBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SacrificeStatusBMResult")]
    public partial class SacrificeStatusBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<SacrificeStatusBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SingleResultOflong")]
    public partial class SingleResultOflong : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ResultCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultMessage { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SoldiershipStatusBMResult")]
    public partial class SoldiershipStatusBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<SoldiershipStatusBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UsageTypeBMResult")]
    public partial class UsageTypeBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<UsageTypeBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VoidResult")]
    public partial class VoidResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ResultCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultMessage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Successful { get; set; }
    }
}
