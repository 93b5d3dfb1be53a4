/*
 * Combines an exception vehicle link with its vehicle's plate, VIN and usage and with its order's
 * number, title, description, date window and discount, without the IsDeleted and CodeMapper
 * fields.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwWhiteListExceptionVehiclesList
    {
        public int WhiteListExceptionVehicleId { get; set; }
        public Nullable<int> WhiteListExceptionId { get; set; }
        public Nullable<int> VehicleId { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        /// <summary>
        /// ExpireDate mirrors the field in WhiteListExceptionVehicles, and FromDate and ToDate
        /// mirror those in WhiteListExceptionCommands; nothing here checks that one range falls
        /// within the other.
        /// </summary>
        public Nullable<System.DateTime> ExpireDate { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public string VIN { get; set; }
        public string CarUsageTitle { get; set; }
        public string OrderNumber { get; set; }
        public string OrderTitle { get; set; }
        public string MISPlate { get; set; }
        public Nullable<System.DateTime> FromDate { get; set; }
        public string OrderDescription { get; set; }
        public Nullable<System.DateTime> ToDate { get; set; }
        public Nullable<int> DiscountPercentage { get; set; }
    }
}
