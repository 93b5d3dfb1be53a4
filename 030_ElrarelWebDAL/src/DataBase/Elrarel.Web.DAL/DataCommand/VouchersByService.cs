/*
 * Data class for a voucher result row with lowercase id, plateno, resultCode and resultTitle
 * fields, plus the requesting user and the date. Only id is non-nullable.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VouchersByService
    {
        public int id { get; set; }
        public Nullable<int> plateno { get; set; }
        public string RequestedByUserName { get; set; }
        public Nullable<System.DateTime> VoucherDate { get; set; }
        public Nullable<int> resultCode { get; set; }
        public string resultTitle { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
