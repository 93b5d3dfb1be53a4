namespace Elrarel.Payment.WebProviders.Sep.Models
{
    /// <summary>
    /// درخواست توکن درگاه اینترنتی سامان (POST onlinepg/onlinepg)
    /// </summary>
    public class SepTokenRequestModel
    {
        public string action { get; set; }
        public string TerminalId { get; set; }
        public long Amount { get; set; }
        public string ResNum { get; set; }
        public string RedirectUrl { get; set; }
        public string CellNumber { get; set; }
    }

    /// <summary>
    /// پاسخ توکن درگاه سامان: status یک یعنی موفق، منفی یک یعنی خطا با errorCode و errorDesc
    /// </summary>
    public class SepTokenResponseModel
    {
        public int status { get; set; }
        public string token { get; set; }
        public string errorCode { get; set; }
        public string errorDesc { get; set; }
    }
}
