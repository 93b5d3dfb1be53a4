/*
 * Describes one weighbridge carry type and holds, in its Weighbridges collection, the weighing
 * records that point back to it.
 */
namespace Elrarel.Web.DAL
{
    using System;
    using System.Collections.Generic;
    
    public partial class WeighbridgeCarryTypes
    {
        public WeighbridgeCarryTypes()
        {
            // Starting with an empty set lets callers add to or enumerate Weighbridges at once
            // without a null check.
            this.Weighbridges = new HashSet<Weighbridges>();
        }
    
        public int WeighbridgeCarryTypeId { get; set; }
        public string Title { get; set; }
        public Nullable<int> CarryTypeId { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string RequestByUser { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    
        public virtual ICollection<Weighbridges> Weighbridges { get; set; }
    }
}
