/*
 * Pairs an exception vehicle link, by its ids and dates, with the vehicle's VIN, plate, model,
 * style, color and System; VehicleId and WhiteListExceptionVehicleId are non-nullable.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwWhiteListExceptionsVehicles
    {
        public int VehicleId { get; set; }
        public string VIN { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public Nullable<int> Model { get; set; }
        public string StyleTip { get; set; }
        public string Color { get; set; }
        /// <summary>
        /// This property named System makes an expression beginning with System inside this class
        /// resolve to it; the type name System.DateTime below is unaffected.
        /// </summary>
        public string System { get; set; }
        public Nullable<System.DateTime> ExpireDate { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<int> WhiteListExceptionId { get; set; }
        public int WhiteListExceptionVehicleId { get; set; }
    }
}
