/*
 * Holds a slim voucher row with plate, date, bill number, amount, requesting users, client type
 * and usage titles. Here VoucherDate is nullable, unlike in vwVoucherInformations, and Amount and
 * BillNo are long.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwVoucherInformationsSimple
    {
        public int VoucherInformationId { get; set; }
        public int PlateNo { get; set; }
        public string MISPlate { get; set; }
        public Nullable<System.DateTime> VoucherDate { get; set; }
        public Nullable<long> BillNo { get; set; }
        /// <summary>
        /// userName starts with a lower-case letter, unlike RequestedByUserName, so case-sensitive
        /// name matching has to use it exactly.
        /// </summary>
        public string userName { get; set; }
        public string RequestedByUserName { get; set; }
        public Nullable<int> ClientTypeId { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<long> Amount { get; set; }
        public string CarUsageTitle { get; set; }
        public string UsageName { get; set; }
    }
}
