/*
 * One row per voucher date with a count for each of six source channels. The counts are
 * non-nullable int, so an absent value shows as 0.
 */
using System;

namespace Elrarel.Web.DAL
{
    public  class spReport_CountOfVouchersSourceTypeInDate_Result
    {
        public Nullable<System.DateTime> VoucherDate { get; set; }
        public int Web { get; set; }
        public int APP { get; set; }
        public int USSD { get; set; }
        public int Platform { get; set; }
        public int GIS { get; set; }
        public int ElrarelApp { get; set; }
    }
}
