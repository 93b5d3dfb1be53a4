/*
 * Holds a short voucher summary: id, plate, date, client type, category and usage titles, state
 * id, the SipaadFull result fields and the registration date parts. The class name is the plural
 * vwVoucherInformationDashReports, so code has to use that name.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwVoucherInformationDashReports
    {
        public int VoucherInformationId { get; set; }
        public string VehicleFriendlyUsageName { get; set; }
        public string CarCategoryTitle { get; set; }
        public int PlateNo { get; set; }
        public System.DateTime VoucherDate { get; set; }
        public string ClientTypeTitle { get; set; }
        public Nullable<int> VoucherStateId { get; set; }
        public string SipaadFullErrDesc { get; set; }
        public Nullable<int> SipaadFullErrorCode { get; set; }
        public Nullable<System.DateTime> SipaadFullSentDate { get; set; }
        public string CarUsageTitle { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
    }
}
