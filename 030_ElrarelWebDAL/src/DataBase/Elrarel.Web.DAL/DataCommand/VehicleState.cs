/*
 * Data class recording an integer State and CreateDate for the vehicle named by VehicleId. The
 * virtual Vehicles property holds the related vehicle object.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VehicleState
    {
        public int VehicleStateId { get; set; }
        public int VehicleId { get; set; }
        public int State { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    
        public virtual Vehicles Vehicles { get; set; }
    }
}
