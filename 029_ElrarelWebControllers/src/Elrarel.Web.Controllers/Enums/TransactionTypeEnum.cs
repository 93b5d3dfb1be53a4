namespace Elrarel.Web.Controllers
{
    /// <summary>
    /// Transactions.TransactionTypeId as 014 WalletService writes it: 1 a product's payment taken from the wallet (its "decrease"),
    /// 4 a refund; the office's assignment of a product payment takes 5.
    /// </summary>
    public enum TransactionTypeEnum
    {
        ProductPayment = 1,
        Decrease = 1,
        FrontOfficeProductPaymentAssignment = 5
    }
}
