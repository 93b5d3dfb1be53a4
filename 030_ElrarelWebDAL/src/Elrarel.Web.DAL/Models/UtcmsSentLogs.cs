/*
 * Records one send attempt: the time, result and message text, the licensing id sent, the
 * UTCMS_Ref string and a data type id.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class UtcmsSentLogs
    {
        public int Id { get; set; }
        public Nullable<System.DateTime> SentDate { get; set; }
        public string SentResult { get; set; }
        public string SentMessage { get; set; }
        public Nullable<int> LicensingId { get; set; }
        public string UTCMS_Ref { get; set; }
        public Nullable<int> DataTypeId { get; set; }
        public string CodeMapper { get; set; }
    }
}
