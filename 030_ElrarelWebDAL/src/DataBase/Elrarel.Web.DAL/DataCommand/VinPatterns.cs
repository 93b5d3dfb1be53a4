/*
 * Data class describing a vehicle by VIN. It holds model, usage and brand, each as an id plus a
 * name, and capacity, cylinder, axle, wheel and fuel details.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VinPatterns
    {
        public int Id { get; set; }
        /// <summary>
        /// Each id and its name string are separate, unlinked fields, so updating one does not
        /// change the other.
        /// </summary>
        public Nullable<int> VehicleModelId { get; set; }
        public string VehicleModelName { get; set; }
        public Nullable<int> VehicleUsageId { get; set; }
        public string VehicleUsageName { get; set; }
        public Nullable<int> VehicleBrandId { get; set; }
        public string VehicleBrandName { get; set; }
        public string VIN { get; set; }
        public string Capacity { get; set; }
        public Nullable<int> CylinderCount { get; set; }
        public Nullable<int> AxelCount { get; set; }
        public Nullable<int> WheelCount { get; set; }
        public Nullable<int> FuelType { get; set; }
        public Nullable<bool> IsTruck { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
