namespace Elrarel.Payment.WebProviders.AsanPardakht
{
    /// <summary>
    /// پاسخ تایید، تسویه و برگشت تراکنش آسان پرداخت: ResCode صفر یعنی موفق
    /// </summary>
    public class TrxResultVm
    {
        public int ResCode { get; set; }
        public string ResMessage { get; set; }
    }
}
