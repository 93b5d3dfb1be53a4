/*
 * Data class linking a VoucherInformationId to a VoucherId. Both ids are nullable, so a row may
 * lack either one.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VoucherInGoods
    {
        public int VoucherInGoodsId { get; set; }
        public Nullable<int> VoucherInformationId { get; set; }
        public Nullable<int> VoucherId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
