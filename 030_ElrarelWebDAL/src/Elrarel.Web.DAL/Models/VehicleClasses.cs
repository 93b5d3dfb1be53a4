/*
 * Defines a vehicle class that refers to its VehicleClassTypes parent and owns a Weighbridges
 * collection, which the constructor starts empty.
 */
using System;
using System.Collections.Generic;
namespace Elrarel.Web.DAL
{
    public class VehicleClasses
    {
        public VehicleClasses()
        {
            this.Weighbridges = new HashSet<Weighbridges>();
        }
        public int VehicleClassId { get; set; }
        public string VehicleClassName { get; set; }
        /// <summary>
        /// VehicleClassTypeId and the VehicleClassTypes reference describe the same parent but are
        /// separate properties, and setting one here leaves the other unchanged. For example, a new
        /// instance has VehicleClassTypeId 0 and a null VehicleClassTypes.
        /// </summary>
        public int VehicleClassTypeId { get; set; }
        public Nullable<int> PermissibleWeight { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string RequestByUser { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
        public virtual VehicleClassTypes VehicleClassTypes { get; set; }
        public virtual ICollection<Weighbridges> Weighbridges { get; set; }
    }
}
