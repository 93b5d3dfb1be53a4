/*
 * Holds one inquiry by TrackCode text: inquiry date, raw ServiceResult text, and separate nullable
 * validity flags for request and result.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class SabtAsnad
    {
        public long Id { get; set; }
        public string TrackCode { get; set; }
        public bool? IsValidRequest { get; set; }
        public DateTime? InquiryDate { get; set; }
        public string ServiceResult { get; set; }
        public bool? IsValidResult { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
