// UTCMS data contracts (svcutil style), with the members this program reads or sets. UTCMS's WSDL is not in the tree:
// names come from the callers, types from the 030 entities that mirror them; XML namespaces are the default ones.
namespace Elrarel.Utcms.PublicService
{
    using System;
    using System.Collections.Generic;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InternetPublic_DriverLicenseBMResult")]
    public partial class InternetPublic_DriverLicenseBMResult : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<InternetPublic_DriverLicenseBusinessModel> ObjList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultMessage { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InternetPublic_DriverLicenseBusinessModel")]
    public partial class InternetPublic_DriverLicenseBusinessModel : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodeMapper { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ExpirDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsActive { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? LicenseId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? rqsStatusId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? StatusId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? TrackingCode { get; set; }
    }
}
