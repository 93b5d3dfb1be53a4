namespace Elrarel.Customize.Fennodex.Enums
{
    /// <summary>
    /// وضعیت های تراکنش کیف پول تهران من (شناسه ها همان TransactionTypeId و TransactionStatusId جدول Transactions)
    /// </summary>
    public static class FennodexServiceStatusEnums
    {
        public enum TransactionDirectionEnum
        {
            Outgoing = 1,
            Refund = 4,
        }

        public enum TransferStatusEnum
        {
            Apply = 1,
            Deliver = 2,
        }
    }
}
