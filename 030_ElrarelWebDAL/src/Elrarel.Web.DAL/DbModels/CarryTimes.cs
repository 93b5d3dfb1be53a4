/*
 * Lookup row for a carry time, with two virtual collections of CarryInformations that mirror the
 * two CarryTimes references on that class. The constructor starts both as empty HashSets, so a new
 * instance has no null collections.
 */
using System;
using System.Collections.Generic;
namespace Elrarel.Web.DAL
{
    using System;
    using System.Collections.Generic;

    public class CarryTimes
    {
        public CarryTimes()
        {
            this.CarryInformations = new HashSet<CarryInformations>();
            this.CarryInformations1 = new HashSet<CarryInformations>();
        }

        public int CarryTimeId { get; set; }
        public string Title { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }

        public virtual ICollection<CarryInformations> CarryInformations { get; set; }
        public virtual ICollection<CarryInformations> CarryInformations1 { get; set; }
    }
}
