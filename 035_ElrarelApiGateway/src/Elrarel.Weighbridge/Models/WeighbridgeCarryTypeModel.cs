/*
 * Plain data holder for a weighbridge carry type, with an optional CarryTypeId and active flag.
 */
namespace Elrarel.Weighbridge.Models
{
    public class WeighbridgeCarryTypeModel
    {
        public int WeighbridgeCarryTypeId { get; set; }
        public string Title { get; set; }
        public int? CarryTypeId { get; set; }
        public bool? IsActive { get; set; }
    }
}
