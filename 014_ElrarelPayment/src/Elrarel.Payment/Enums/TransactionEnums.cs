namespace Elrarel.Payment.Services
{
    // Transactions.TransactionStatusId / TransactionTypeId / TransactionSourceTypeId. No table rows are at hand; the values
    // follow the ids the code writes: status 2 = accepted (wallet payments, IsSuccessful = true), 3 = no answer from the
    // gateway, 5 = sent to the gateway; type 1 = payment for a product (wallet decrease), 4 = refund.
    // Only VerifyTransaction's parameter type is public; the rest stay internal so they do not capture
    // names other parts declare themselves (029 has its own TransactionTypeEnum).

    public enum TransactionStatusesEnums
    {
        Saved = 1,
        SuccessfulAccepted = 2
    }

    internal enum TransactionStatusEnum
    {
        Created = 1
    }

    /// <summary>
    /// Accprding: wallet charge through the internet gateway; AccountingCorrection: an accountant's correcting entry
    /// </summary>
    internal enum TransactionTypesEnums
    {
        Accprding = 2,
        AccountingCorrection = 3
    }

    /// <summary>
    /// Withdrawal: the wallet charge taken from the card at the office's POS (PosService); the same row type as the other wallet charges
    /// </summary>
    internal enum TransactionTypeEnum
    {
        Withdrawal = 2
    }

    internal enum TransactionSourceTypesEnums
    {
        OnlinePurchases = 1
    }
}
