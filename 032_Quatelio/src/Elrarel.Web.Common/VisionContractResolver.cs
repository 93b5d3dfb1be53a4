using Newtonsoft.Json.Serialization;

namespace Elrarel.Web.Common
{
    /// <summary>The JSON contract resolver of the Web API answers: property names as the classes declare them.</summary>
    public class VisionContractResolver : DefaultContractResolver
    {
        public static readonly VisionContractResolver Instance = new VisionContractResolver();
    }
}
