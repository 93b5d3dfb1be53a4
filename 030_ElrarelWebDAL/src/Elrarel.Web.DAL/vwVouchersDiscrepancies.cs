/*
 * Holds the identifying fields of one voucher: voucher, vehicle and company ids, date, requesting
 * user, plates, driver phone and the registration date parts. VoucherDate, PlateNo and the three
 * ids are non-nullable.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwVouchersDiscrepancies
    {
        public int VoucherInformationId { get; set; }
        public System.DateTime VoucherDate { get; set; }
        public int VehicleId { get; set; }
        public int CompanyId { get; set; }
        public string RequestedByUserName { get; set; }
        public string MISPlate { get; set; }
        public int PlateNo { get; set; }
        public string DriverPhoneNumber { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
    }
}
