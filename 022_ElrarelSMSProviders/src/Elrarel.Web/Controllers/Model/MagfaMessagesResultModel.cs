/*
 * The reply MagfaService reads after HTTP 200. Nullable fields let missing per-recipient values
 * deserialize as null, and the object-typed userId accepts any JSON value.
 */
using System.Collections.Generic;

namespace Elrarel.Web.Controllers.Model
{
    public class MagfaResultDetails
    {
        public int status { get; set; }
        public object userId { get; set; }
        public string recipient { get; set; }
        public int? id { get; set; }
        public int? parts { get; set; }
        public double? tariff { get; set; }
        public string alphabet { get; set; }
    }
    public class MagfaMessagesResultModel
    {
        public int status { get; set; }
        public List<MagfaResultDetails> messages { get; set; }
    }
}
