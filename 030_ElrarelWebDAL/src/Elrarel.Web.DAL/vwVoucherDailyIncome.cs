/*
 * Pairs a non-nullable Date with a voucher count and a long sum of amounts, plus separate RegYear,
 * RegMonth, RegDay and BillDate values.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwVoucherDailyIncome
    {
        public System.DateTime Date { get; set; }
        public Nullable<int> VoucherCount { get; set; }
        public Nullable<long> SumOfAmount { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<System.DateTime> BillDate { get; set; }
    }
}
