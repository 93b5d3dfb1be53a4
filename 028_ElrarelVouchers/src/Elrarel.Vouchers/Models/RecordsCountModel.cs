/*
 * Carries one integer Count and has no behaviour of its own.
 */
namespace Elrarel.Vouchers.Models
{
    public class RecordsCountModel
    {
        public int Count { get; set; }
    }
}
