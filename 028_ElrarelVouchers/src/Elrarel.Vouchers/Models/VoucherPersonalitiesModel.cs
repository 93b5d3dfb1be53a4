/*
 * Pairs an integer VoucherPersonalityId with a Title string and holds data only.
 */
namespace Elrarel.Vouchers.Models
{
    public class VoucherPersonalitiesModel
    {
        public int VoucherPersonalityId { get; set; }
        public string Title { get; set; }
    }
}
