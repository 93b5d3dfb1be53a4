/*
 * Data class for a white-list row holding the plate as a nullable long and as MISPlate text, a
 * voucher date, a decimal DiscountPercent and a licensingId. It also carries car category and
 * license status titles.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwElrarelWhiteList
    {
        public int WhiteListId { get; set; }
        public Nullable<long> Plate { get; set; }
        public string MISPlate { get; set; }
        public Nullable<System.DateTime> VoucherDate { get; set; }
        public Nullable<decimal> DiscountPercent { get; set; }
        public Nullable<int> licensingId { get; set; }
        public string CarCategoryTitle { get; set; }
        public string LicenseStatusTitle { get; set; }
    }
}
