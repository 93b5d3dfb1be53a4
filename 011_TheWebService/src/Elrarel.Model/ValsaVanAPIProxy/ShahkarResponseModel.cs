/*
 * Declares two classes with the same five string properties: response, requestId, id, result and
 * comment. They are separate types, so one can't be assigned to the other without copying the
 * fields.
 */
namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class ShahkarResponse
    {
        public string response { get; set; }
        public string requestId { get; set; }
        public string id { get; set; }
        public string result { get; set; }
        public string comment { get; set; }
    }
    public class ShahkarResponseModel
    {
        public string response { get; set; }

        public string requestId { get; set; }

        public string id { get; set; }

        public string result { get; set; }

        public string comment { get; set; }
    }
}
