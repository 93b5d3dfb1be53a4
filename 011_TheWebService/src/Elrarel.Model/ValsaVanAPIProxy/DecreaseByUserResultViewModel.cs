using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Elrarel.ValsaVanAPIProxy.Models
{
    /// <summary>
    /// پاسخ تهران من به ثبت خودرو بدون استعلام (api/v1/Vehicle/without-none-inquiry)؛
    /// هیچ فیلدی از آن خوانده نمی شود و همه فیلدهای پاسخ همان گونه که آمده نگه داشته می شود
    /// </summary>
    public class DecreaseByUserResultViewModel
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
