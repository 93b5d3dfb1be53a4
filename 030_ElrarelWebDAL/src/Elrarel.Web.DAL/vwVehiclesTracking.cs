/*
 * Records one tracking entry for a vehicle: the current driver's identity, the requesting user,
 * the company, and the plate, VIN, vehicle id and driver id it is being transferred to.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwVehiclesTracking
    {
        public Nullable<int> VehicleId { get; set; }
        public string DriverName { get; set; }
        public string DriverFamily { get; set; }
        public string DriverNationalCode { get; set; }
        public string DriverMobileNumber { get; set; }
        public int VehiclesTrackingId { get; set; }
        /// <summary>
        /// State is a nullable int here, unlike the string State in vwVehicleState, so the two
        /// cannot be compared directly.
        /// </summary>
        public Nullable<int> State { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string RequestedByUsername { get; set; }
        public Nullable<int> TransferToPlateNo { get; set; }
        public Nullable<int> ToDriverId { get; set; }
        public string TransferToVIN { get; set; }
        public Nullable<int> TransferToVehcleId { get; set; }
        public string DriverUsername { get; set; }
        public string MISPlate { get; set; }
        public Nullable<int> CompanyId { get; set; }
        public string UserName { get; set; }
        public string BrandName { get; set; }
        public string CompanyName { get; set; }
        public Nullable<System.Guid> CompanyGUID { get; set; }
    }
}
