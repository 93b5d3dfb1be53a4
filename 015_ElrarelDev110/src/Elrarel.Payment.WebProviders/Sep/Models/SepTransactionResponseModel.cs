namespace Elrarel.Payment.WebProviders.Sep.Models
{
    /// <summary>
    /// پاسخ تراکنش کارتخوان (PC-POS) سامان: IsSuccess یعنی دستگاه تراکنش را انجام داد؛ موفقیت پرداخت با ResponseCode برابر "00" است
    /// </summary>
    public class SepTransactionResponseModel
    {
        public bool IsSuccess { get; set; }
        public SepTransactionDataModel Data { get; set; }
    }

    public class SepTransactionDataModel
    {
        public string ResponseCode { get; set; }
        public string CardMaskNumber { get; set; }
        public string TraceNumber { get; set; }
        public string RRN { get; set; }
        public string TerminalID { get; set; }
    }
}
