/*
 * Holds two transaction-type string constants whose values match their own names.
 */
namespace Elrarel.Payment.WebProviders.IranKish.Models
{
	public struct TransactionType
	{
		public const string Purchase = "Purchase";
		public const string Bill = "Bill";
	}
}
