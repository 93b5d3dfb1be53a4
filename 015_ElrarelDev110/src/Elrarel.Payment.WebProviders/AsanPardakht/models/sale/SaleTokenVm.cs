/*
 * Empty subclass of TokenVm; sale tokens carry only TokenVm's own members.
 */
namespace Elrarel.Payment.WebProviders.AsanPardakht.models.sale
{
    public class SaleTokenVm : TokenVm
    {
    }
}
