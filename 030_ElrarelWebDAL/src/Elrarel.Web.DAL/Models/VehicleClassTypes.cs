/*
 * Defines a class-type entry that owns a VehicleClasses collection. The constructor fills it with
 * an empty HashSet, so a new instance can add children without a null check.
 */
using System;
using System.Collections.Generic;
namespace Elrarel.Web.DAL
{
    public class VehicleClassTypes
    {
        public VehicleClassTypes()
        {
            this.VehicleClasses = new HashSet<VehicleClasses>();
        }
        public int VehicleClassTypeId { get; set; }
        public string VehicleClassTypeName { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string RequestByUser { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
        /// <summary>
        /// The set compares by reference, since VehicleClasses does not override Equals, so two
        /// objects with the same VehicleClassId both stay in it.
        /// </summary>
        public virtual ICollection<VehicleClasses> VehicleClasses { get; set; }
    }
}
