namespace Elrarel.Payment.WebProviders.AsanPardakht.models.reverse
{
    /// <summary>
    /// درخواست برگشت (POST v1/Reverse) تراکنش آسان پرداخت
    /// </summary>
    public class ReverseCommand
    {
        public int merchantConfigurationId { get; set; }
        public ulong payGateTranId { get; set; }
    }
}
