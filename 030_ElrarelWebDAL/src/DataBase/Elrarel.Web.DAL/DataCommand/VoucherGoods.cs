/*
 * Lookup data class for goods, with a Title and two nullable boolean flags, RealType and
 * LegalType. Each flag can be true, false or unset.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VoucherGoods
    {
        public int VoucherGoodId { get; set; }
        public string Title { get; set; }
        public Nullable<bool> RealType { get; set; }
        public Nullable<bool> LegalType { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
