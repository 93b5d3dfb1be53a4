/*
 * One inquiry record. It holds a service number and a national code stored as nullable longs,
 * whether the request and the result were valid, the inquiry date and the result text.
 */
using System;

namespace Elrarel.Web.DAL
{

    public  class Shahkar
    {
        public long Id { get; set; }
        public Nullable<long> ServiceNumber { get; set; }
        public Nullable<long> NationalCode { get; set; }
        public Nullable<bool> IsValidRequest { get; set; }
        public Nullable<System.DateTime> InquiryDate { get; set; }
        public string ServiceResult { get; set; }
        public Nullable<bool> IsValidResult { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
