namespace Elrarel.Payment.Services
{
    // The enums BankReceiptService uses. Elrarel.Web.DAL (imported there) has entity classes of the same names;
    // declared in the file's own namespace, these win. Internal, so that other parts importing both namespaces
    // still see only the entities. Values as in TransactionEnums.cs; 151 is the receipt image type GetAllReceipt reads.

    internal enum TransactionTypes
    {
        Deposit = 2
    }

    internal enum TransactionStatuses
    {
        Successful = 2,
        Failed = 3
    }

    internal enum TransactionSourceTypes
    {
        BankReceipt = 2
    }

    internal enum FileAttachmentTypes
    {
        ReceiptImage = 151
    }
}
