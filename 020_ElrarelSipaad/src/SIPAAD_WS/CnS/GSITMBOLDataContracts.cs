// The data types that IGSITMBOLSoap (SIPAAD's GSITMBOL service) names, written as svcutil's XmlSerializer types.
// SIPAAD's schema is not in the tree and no caller reads a member of these types: the API body's fields are carried
// as they came (JsonExtensionData) and posted on to SIPAAD unchanged.
namespace Elrarel.Sipaad.SipaadWebServices
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class BOLCnt
    {
        [JsonExtensionData]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IDictionary<string, JToken> Fields { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class BOLDailyCnt
    {
        [JsonExtensionData]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IDictionary<string, JToken> Fields { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GPSCnt
    {
        [JsonExtensionData]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IDictionary<string, JToken> Fields { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DeviceInfoCnt
    {
        [JsonExtensionData]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IDictionary<string, JToken> Fields { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class bolend
    {
        [JsonExtensionData]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
