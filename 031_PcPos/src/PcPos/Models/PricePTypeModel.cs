/*
 * Carries the product type id and the integer amount that the GetLicPrice endpoints return.
 */
namespace Elrarel.Web.PcPos.Models
{
    public class PricePTypeModel
    {

        public int PTypeId { get; set; }

        public int Amount { get; set; }
    }
}
