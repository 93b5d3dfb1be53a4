namespace Elrarel.Payment.WebProviders.AsanPardakht.models.verify
{
    /// <summary>
    /// درخواست تایید (POST v1/Verify) تراکنش آسان پرداخت
    /// </summary>
    public class VerifyCommand
    {
        public int merchantConfigurationId { get; set; }
        public ulong payGateTranId { get; set; }
    }
}
