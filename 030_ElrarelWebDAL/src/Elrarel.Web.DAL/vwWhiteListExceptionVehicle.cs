/*
 * Repeats the seven properties of WhiteListExceptionVehicles with the same names and types, then
 * adds the vehicle's PlateNo, CarUsageId and CarUsageTitle.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwWhiteListExceptionVehicles
    {
        public int WhiteListExceptionVehicleId { get; set; }
        public Nullable<int> WhiteListExceptionId { get; set; }
        public Nullable<int> VehicleId { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<System.DateTime> ExpireDate { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public Nullable<int> CarUsageId { get; set; }
        public string CarUsageTitle { get; set; }
    }
}
