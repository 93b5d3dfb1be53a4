// UTCMS data contracts (svcutil style), with the members this program reads or sets. UTCMS's WSDL is not in the tree:
// names come from the callers, types from the 030 entities that mirror them; XML namespaces are the default ones.
namespace Elrarel.Utcms.ManageRequestService
{
    using System;
    using System.Collections.Generic;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CancelReasonBusinessModel")]
    public partial class CancelReasonBusinessModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? CancelReasonId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsActive { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CarGroupBusinessModel")]
    public partial class CarGroupBusinessModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? CarGroupId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? FleetTypeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CityBusinessModel")]
    public partial class CityBusinessModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? CityId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodeMapper { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ProvinceId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EducationDegreeBusinessModel")]
    public partial class EducationDegreeBusinessModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? EducationDegreeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsActive { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseExpiredPeriodBusinessModel")]
    public partial class LicenseExpiredPeriodBusinessModel : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseExtendPeriodBusinessModel")]
    public partial class LicenseExtendPeriodBusinessModel : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseUsageTypeBusinessModel")]
    public partial class LicenseUsageTypeBusinessModel : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MunicipalityBusinessModel")]
    public partial class MunicipalityBusinessModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodeMapper { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? MunicipalityId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ProvinceId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PhysicalConditionBusinessModel")]
    public partial class PhysicalConditionBusinessModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsActive { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? PhysicalConditionId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvinceBusinessModel")]
    public partial class ProvinceBusinessModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AreaCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodeMapper { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? CreationDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ProvinceId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SacrificeStatusBusinessModel")]
    public partial class SacrificeStatusBusinessModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsActive { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? SacrificeStatusId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SoldiershipStatusBusinessModel")]
    public partial class SoldiershipStatusBusinessModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsActive { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? SoldiershipStatusId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UsageTypeBusinessModel")]
    public partial class UsageTypeBusinessModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? CreationDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsActive { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? UsageTypeId { get; set; }
    }
}
