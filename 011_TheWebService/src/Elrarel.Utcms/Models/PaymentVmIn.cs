/*
 * Holds four strings for a payment request, with no validation attributes. BillNumber is text
 * here, unlike the long in PaymentDebtVmInModel.
 */
namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class PaymentVmIn
	{
        
        public string NationalCode { get; set; }
        
        public string TokenUsername { get; set; }
        
        
        public string BillNumber { get; set; }
        
        public string RequestedByUsername { get; set; }
    }
}
