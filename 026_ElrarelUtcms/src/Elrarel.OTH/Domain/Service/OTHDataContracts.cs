// UTCMS data contracts (svcutil style), with the members this program reads or sets. UTCMS's WSDL is not in the tree:
// names come from the callers, types from the 030 entities that mirror them; XML namespaces are the default ones.
namespace Elrarel.Utcms.OTHService
{
    using System;
    using System.Collections.Generic;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OGALicenseStatusBMResult")]
    public partial class OGALicenseStatusBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<OGALicenseStatusBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ResultCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultMessage { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OGALicenseStatusBusinessModel")]
    public partial class OGALicenseStatusBusinessModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ExpireDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpireDateShamsi { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasLicense { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseCodeMapper { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LicenseID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? LicenseStatus { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? LicenseTrackingCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestCodeMapper { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? RequestTrackingCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? RequestType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? ReuquestStatus { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SingleResultOfGetLicenseStatusByVin_VMTWD4OKf1")]
    public partial class SingleResultOfGetLicenseStatusByVin_VMTWD4OKf1 : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GetLicenseStatusByVin_VM Obj { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ResultCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultMessage { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLicenseStatusByVin_VM")]
    public partial class GetLicenseStatusByVin_VM : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ExpireDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpireDateShamsi { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? HasLicense { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseCodeMapper { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? LicenseStatus { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? LicenseTrackingCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string msg { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestCodeMapper { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? RequestTrackingCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? RequestType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? ReuquestStatus { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SingleResultOfboolean")]
    public partial class SingleResultOfboolean : object
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VCEInputDto")]
    public partial class VCEInputDto : object
    {
    }
}
