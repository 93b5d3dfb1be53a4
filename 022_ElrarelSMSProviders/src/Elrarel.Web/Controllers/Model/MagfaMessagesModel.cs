/*
 * JSON shapes for Magfa's send request and reply. Json.NET writes the lowercase property names
 * exactly as they stand, and MagfaService sends MagfaMessagesModel.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class MagfaMessagesModel
    {
        public string[] senders { get; set; }
        public string[] messages { get; set; }
        public string[] recipients { get; set; }
    }

    /// <summary>
    /// Per-recipient details inside MagfaSingleMessageResultModel. Unlike MagfaResultDetails, its
    /// numeric fields are not nullable, so missing values deserialize as zero.
    /// </summary>
    public class MagfaSingleMessageDetailsResultModel
    {
        public int status { get; set; }
        public long id { get; set; }
        public long userId { get; set; }
        public int parts { get; set; }
        public float tariff { get; set; }
        public string alphabet { get; set; }
        public string recipient { get; set; }
    }

    public class MagfaSingleMessageModel
    {
        public string[] senders { get; set; }
        public string[] recipients { get; set; }
        public string[] messages { get; set; }
    }
    public class MagfaSingleMessageResultModel
    {
        public int status { get; set; }
        public MagfaSingleMessageDetailsResultModel[] messages { get; set; }
    }
}
