/*
 * Plain data holder for a vehicle class type: id, name, optional active flag.
 */
namespace Elrarel.Weighbridge.Models
{
    public class VehicleClassTypeModel
    {
        public int VehicleClassTypeId { get; set; }
        public string VehicleClassTypeName { get; set; }
        public bool? IsActive { get; set; }
    }
}
