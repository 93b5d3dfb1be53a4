/*
 * Carries a single integer Plate value and has no behaviour of its own.
 */
namespace Elrarel.Vouchers.Models
{
    public class PlatesModel
    {
        public int Plate { get; set; }
    }
}
