/*
 * Holds the balance that the wallet API's Amount endpoint returns as JSON.
 */
namespace Elrarel.Customize.Fennodex.Models
{
    public class BalanceModel
    {
        public string amount { get; set; } 
    }
}
