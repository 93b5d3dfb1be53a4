/*
 * Data class for a vehicle tracking record: the vehicle, a state, the requesting username, and
 * target plate number, driver, company, VIN and vehicle id. Every field except VehiclesTrackingId
 * is nullable or a string, so any of them may be absent.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VehiclesTracking
    {
        public int VehiclesTrackingId { get; set; }
        public Nullable<int> VehicleId { get; set; }
        public Nullable<int> State { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string RequestedByUsername { get; set; }
        public Nullable<int> TransferToPlateNo { get; set; }
        public Nullable<int> ToDriverId { get; set; }
        public Nullable<int> ToCompanyId { get; set; }
        public string TransferToVIN { get; set; }
        public Nullable<int> TransferToVehcleId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
