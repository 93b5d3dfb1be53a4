using System;

namespace Elrarel.Web.Share.Attributes
{
    /// <summary>Leaves a property or action out of the Swagger description.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Class)]
    public class SwaggerExcludeAttribute : Attribute
    {
    }
}
