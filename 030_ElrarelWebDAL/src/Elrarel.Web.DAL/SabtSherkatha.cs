/*
 * Holds one inquiry keyed by a long? NationalId, so leading zeros are dropped. It also has the
 * inquiry date, the raw ServiceResult text, and nullable validity flags.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class SabtSherkatha
    {
        public long Id { get; set; }
        public long? NationalId { get; set; }
        public bool? IsValidRequest { get; set; }
        public DateTime? InquiryDate { get; set; }
        public string ServiceResult { get; set; }
        public bool? IsValidResult { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
