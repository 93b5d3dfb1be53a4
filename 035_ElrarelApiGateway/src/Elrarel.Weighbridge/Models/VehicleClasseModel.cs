/*
 * Plain data holder for a vehicle class, linked to its type by VehicleClassTypeId, with optional
 * permissible weight.
 */
namespace Elrarel.Weighbridge.Models
{
    public class VehicleClasseModel
    {
        public int VehicleClassId { get; set; }
        public string VehicleClassName { get; set; }
        public int VehicleClassTypeId { get; set; }
        public int? PermissibleWeight { get; set; }
        public bool? IsActive { get; set; }
    }
}
