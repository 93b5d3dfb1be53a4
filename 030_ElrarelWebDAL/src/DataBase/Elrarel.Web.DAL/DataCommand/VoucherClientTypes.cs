/*
 * Lookup data class holding an integer id and a Title, plus a nullable IsDeleted flag and
 * CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VoucherClientTypes
    {
        public int VoucherClientTypeId { get; set; }
        public string Title { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
