namespace Elrarel.Payment.WebProviders.AsanPardakht.models.sale
{
    /// <summary>
    /// سهم یک حساب (شبا) از مبلغ خرید در تسهیم
    /// </summary>
    public class SettlementPortion
    {
        public string iban { get; set; }
        public long amountInRials { get; set; }
        public string paymentId { get; set; }
    }
}
