/*
 * One row of a voucher count report: a row number, a vehicle figure, a count and a decimal
 * percentage, all nullable.
 */
using System;

namespace Elrarel.Web.DAL
{
    public  class spReport_CountAndPercentageOfVouchersInDate_Result
    {
        public Nullable<long> RowNumber { get; set; }
        public Nullable<int> Vehicles { get; set; }
        public Nullable<int> Count { get; set; }
        public Nullable<decimal> Percentage { get; set; }
    }
}
