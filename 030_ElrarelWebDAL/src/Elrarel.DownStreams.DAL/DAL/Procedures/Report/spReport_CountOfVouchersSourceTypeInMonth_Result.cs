/*
 * Holds the same six source-channel counts as the per-date voucher row, but keyed by a nullable
 * year and month instead of a date. The counts default to 0.
 */
using System;

namespace Elrarel.Web.DAL
{
    public  class spReport_CountOfVouchersSourceTypeInMonth_Result
    {
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public int Web { get; set; }
        public int APP { get; set; }
        public int USSD { get; set; }
        public int Platform { get; set; }
        public int GIS { get; set; }
        public int ElrarelApp { get; set; }
    }
}
