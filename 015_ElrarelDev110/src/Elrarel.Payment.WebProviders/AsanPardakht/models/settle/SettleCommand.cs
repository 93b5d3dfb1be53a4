namespace Elrarel.Payment.WebProviders.AsanPardakht.models.settle
{
    /// <summary>
    /// درخواست تسویه (POST v1/Settlement) تراکنش آسان پرداخت
    /// </summary>
    public class SettleCommand
    {
        public int merchantConfigurationId { get; set; }
        public ulong payGateTranId { get; set; }
    }
}
