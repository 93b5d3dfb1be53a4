/*
 * Pairs an integer RegionID with its Description text and holds data only.
 */
namespace Elrarel.Vouchers.Models
{
    public class RegionsModel
    {
        public int RegionID { get; set; }
        public string Description { get; set; }
    }
}
