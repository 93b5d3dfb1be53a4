/*
 * Pairs a vehicle and its plate with a state title and id; CreateDate and StateId are
 * non-nullable, so they cannot express a missing value.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwVehicleState
    {
        public int VehicleId { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public string MISPlate { get; set; }
        public System.DateTime CreateDate { get; set; }
        public string State { get; set; }
        public int StateId { get; set; }
    }
}
