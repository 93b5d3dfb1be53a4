/*
 * Holds one vehicle row with vehicle id, VIN, plate number, creation date, description and date
 * parts, all optional except the int key.
 */
#region

using System;

#endregion

namespace Elrarel.Web.DAL
{
    public class TransferPlateVehicles
    {
        public int TransferPlateVehicleId { get; set; }
        public Guid? TransferPlateVehicleGUID { get; set; }
        public int? VehicleId { get; set; }
        public string VIN { get; set; }
        public int? PlateNo { get; set; }
        public DateTime? CreateDate { get; set; }

        public string Description { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
