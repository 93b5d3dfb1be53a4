/*
 * Carries one stored response: a long key, the URL called, an optional numeric code, the message,
 * the raw JSON text and the creation time.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class UTCMSCartableInquiryResult
    {
        public long Id { get; set; }
        public string URL { get; set; }
        public Nullable<int> ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string ResponseJson { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string CodeMapper { get; set; }
    }
}
