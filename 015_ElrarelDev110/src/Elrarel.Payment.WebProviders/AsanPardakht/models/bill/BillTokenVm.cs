/*
 * Sale-side counterpart's twin for bills: an empty subclass that adds nothing to TokenVm.
 */
namespace Elrarel.Payment.WebProviders.AsanPardakht.models.bill
{
    public class BillTokenVm : TokenVm
    {
    }
}
