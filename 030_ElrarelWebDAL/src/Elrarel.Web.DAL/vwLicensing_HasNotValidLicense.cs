/*
 * Describes a vehicle with its owner fields, plate values, and category, usage, fuel, type and
 * friendly-usage ids alongside their titles, all as plain settable properties.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwLicensing_HasNotValidLicense
    {
        /// <summary>
        /// VehicleId is the only non-nullable property, so a new instance reads 0 here.
        /// </summary>
        public int VehicleId { get; set; }
        public Nullable<System.Guid> VehicleGUID { get; set; }
        /// <summary>
        /// This class spells VIN in capitals while the licensing classes use Vin. C# member names
        /// are case-sensitive, so code that copies between them by name sees two different
        /// properties.
        /// </summary>
        public string VIN { get; set; }
        public Nullable<int> PlateNo { get; set; }
        /// <summary>
        /// As in the licensing classes, method bodies here would see System.X resolve to this
        /// property.
        /// </summary>
        public string System { get; set; }
        public string StyleTip { get; set; }
        public string Color { get; set; }
        public Nullable<int> Model { get; set; }
        public string OwnerName { get; set; }
        public string OwnerCellPhone { get; set; }
        public string OwnerUserName { get; set; }
        public string OwnerNationalCode { get; set; }
        public Nullable<int> CarCategoryId { get; set; }
        public Nullable<int> CarUsageId { get; set; }
        public Nullable<int> FuelTypeId { get; set; }
        public Nullable<int> VehicleTypeId { get; set; }
        public string MISPlate { get; set; }
        public string CarCategoryTitle { get; set; }
        public string FuelTypeTitle { get; set; }
        public string VehicleTypeTitle { get; set; }
        public string CarUsageTitle { get; set; }
        public Nullable<int> VehicleFriendlyUsageId { get; set; }
        public string VehicleFriendlyUsageName { get; set; }
    }
}
