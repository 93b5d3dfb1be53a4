/*
 * Holds one postal code inquiry: the code, the inquiry date, the raw ServiceResult text, and
 * separate nullable validity flags for request and result.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class Post
    {
        public long Id { get; set; }
        /// <summary>
        /// PostalCode is a long?, so leading zeros are dropped: 0123 would read back as 123.
        /// </summary>
        public long? PostalCode { get; set; }
        public bool? IsValidRequest { get; set; }
        public DateTime? InquiryDate { get; set; }
        public string ServiceResult { get; set; }
        public bool? IsValidResult { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
