namespace Elrarel.Payment.WebProviders
{
    /// <summary>
    /// Transactions.TransactionSourceTypeId: where a payment was made (1 internet gateway, 2 bank receipt, 3 the office's POS)
    /// </summary>
    public enum TransactionSourceTypeEnum
    {
        Office = 3
    }
}
