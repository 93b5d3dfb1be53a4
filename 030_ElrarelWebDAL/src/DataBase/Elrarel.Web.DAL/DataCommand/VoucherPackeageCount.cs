/*
 * Lookup data class holding a Title and an optional integer RecordOrder, with IsDeleted and
 * CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VoucherPackeageCount
    {
        public int VoucherPackeageCountId { get; set; }
        public string Title { get; set; }
        public Nullable<int> RecordOrder { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
