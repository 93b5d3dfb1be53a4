namespace Elrarel.Web.Controllers
{
    /// <summary>
    /// SentMessages.SystemMessageId of the vehicle licence SMS. No source gives these ids; the tree's messages are numbered by subsystem
    /// (401/403 traffic licences, 1000003... in 018), so licensing's take 101 and 102.
    /// </summary>
    public enum IrtkrMessageEnums
    {
        Licensing_active = 101,
        Licensing_pendingPayment = 102
    }
}
