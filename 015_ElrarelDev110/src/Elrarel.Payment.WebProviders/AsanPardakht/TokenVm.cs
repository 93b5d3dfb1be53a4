namespace Elrarel.Payment.WebProviders.AsanPardakht
{
    /// <summary>
    /// پاسخ درخواست توکن آسان پرداخت: ResCode صفر یعنی موفق و RefId توکن پرداخت است
    /// </summary>
    public class TokenVm
    {
        public int ResCode { get; set; }
        public string RefId { get; set; }
        public string ResMessage { get; set; }
    }
}
