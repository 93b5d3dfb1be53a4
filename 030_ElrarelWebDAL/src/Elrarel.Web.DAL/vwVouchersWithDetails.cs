/*
 * Holds a voucher summary with usage name, plate, date, requester, client type, registration date
 * parts, and a long amount and bill number.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwVouchersWithDetails
    {
        public int VoucherInformationId { get; set; }
        public string VehicleFriendlyUsageName { get; set; }
        public int PlateNo { get; set; }
        public string MISPlate { get; set; }
        public System.DateTime VoucherDate { get; set; }
        public string RequestedByUserName { get; set; }
        public Nullable<int> ClientTypeId { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        /// <summary>
        /// amount and billNumber start lower-case, unlike Amount and BillNo in
        /// vwVoucherInformationsSimple, so moving values between the two needs a hand mapping.
        /// </summary>
        public Nullable<long> amount { get; set; }
        public Nullable<long> billNumber { get; set; }
    }
}
