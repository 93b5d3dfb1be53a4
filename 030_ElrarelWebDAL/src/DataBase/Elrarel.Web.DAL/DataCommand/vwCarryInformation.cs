/*
 * Data class holding a voucher id and date, start and end time slot ids, plate number and MISPlate
 * text, sender region and company. VoucherInformationId, VoucherDate, PlateNo and CompanyId are
 * non-nullable.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwCarryInformation
    {
        public int VoucherInformationId { get; set; }
        public System.DateTime VoucherDate { get; set; }
        public Nullable<int> StartTimeID { get; set; }
        public Nullable<int> EndTimeID { get; set; }
        public string MISPlate { get; set; }
        public int PlateNo { get; set; }
        public Nullable<int> SenderRegionID { get; set; }
        public int CompanyId { get; set; }
    }
}
