/*
 * Lookup data class holding VoucherPersonalityTypeId and Title, plus a nullable IsDeleted flag and
 * CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VoucherPeronalityTypes
    {
        public int VoucherPersonalityTypeId { get; set; }
        public string Title { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
