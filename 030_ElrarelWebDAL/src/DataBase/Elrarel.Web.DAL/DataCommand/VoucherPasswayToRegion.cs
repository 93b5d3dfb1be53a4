/*
 * Lookup data class giving a Title to an optional RegionId, keyed by PasswayToRegionId, with
 * IsDeleted and CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VoucherPasswayToRegion
    {
        public int PasswayToRegionId { get; set; }
        public Nullable<int> RegionId { get; set; }
        public string Title { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
