// UTCMS data contracts (svcutil style), with the members this program reads or sets. UTCMS's WSDL is not in the tree:
// names come from the callers, types from the 030 entities that mirror them; XML namespaces are the default ones.
namespace Elrarel.Utcms.ManageRequestService
{
    using System;
    using System.Collections.Generic;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_ModifyLicense")]
    public partial class LMS_ModifyLicense : object
    {
    }
}
