/*
 * One row per office username with five nullable integer counts under Persian property names. A
 * null means no value was returned, not zero.
 */
using System;

namespace Elrarel.Web.DAL
{
    public  class spReport_CountOfOfficeActivitySummaryDateToDate_Result
    {
        public string RequestedBy_OfficeUsername { get; set; }
        public Nullable<int> پروانه_بهره_برداری { get; set; }
        public Nullable<int> پروانه_فعالیت { get; set; }
        public Nullable<int> پروانه_اشتغال { get; set; }
        public Nullable<int> مجوز_تردد { get; set; }
        public Nullable<int> باربرگ { get; set; }
    }
}
