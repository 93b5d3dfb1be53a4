/*
 * Holds one physical condition entry. IsActive and IsDeleted are independent nullable flags, so
 * any combination of true, false and null is accepted.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class PhysicalConditions
    {
        public int PhysicalConditionId { get; set; }
        public DateTime? CreationDate { get; set; }
        public bool? IsActive { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
