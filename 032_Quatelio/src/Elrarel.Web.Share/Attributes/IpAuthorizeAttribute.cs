using System;

namespace Elrarel.Web.Share.Attributes
{
    /// <summary>Marks a controller or action whose callers are checked by address; RequiresAuthentication asks for a token too.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class IpAuthorizeAttribute : Attribute
    {
        public bool RequiresAuthentication { get; set; }
    }
}
