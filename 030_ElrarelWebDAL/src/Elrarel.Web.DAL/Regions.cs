/*
 * Holds one region and its collection of CarryInformations.
 */
using System.Collections.Generic;

namespace Elrarel.Web.DAL
{
    public class Regions
    {
        public int RegionId { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
        public virtual ICollection<CarryInformations> CarryInformations { get; set; }
        public Regions()
        {
            // Filling the collection here means every new instance starts with an empty set, not
            // null, so callers can add items at once. A HashSet also ignores a second Add of the
            // same reference.
            this.CarryInformations = new HashSet<CarryInformations>();
        }
    }
}
