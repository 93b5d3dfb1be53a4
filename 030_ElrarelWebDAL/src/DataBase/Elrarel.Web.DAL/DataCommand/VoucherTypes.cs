/*
 * Lookup data class holding VoucherTypeId and Title, plus a nullable IsDeleted flag and
 * CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VoucherTypes
    {
        public int VoucherTypeId { get; set; }
        public string Title { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
