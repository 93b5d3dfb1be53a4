namespace Elrarel.Payment.WebProviders.IranKish.Models
{
    /// <summary>
    /// درخواست توکن درگاه ایران کیش (POST api/v3/tokenization/make)
    /// </summary>
    public class IranKishTokenRequestModel
    {
        public IranKishRequestModel request { get; set; }
        public AuthenticationEnvelopeModel authenticationEnvelope { get; set; }
    }

    public class IranKishRequestModel
    {
        public string acceptorId { get; set; }
        public long amount { get; set; }
        public string billInfo { get; set; }
        public string cmsPreservationId { get; set; }
        public string paymentId { get; set; }
        public string requestId { get; set; }
        public long requestTimestamp { get; set; }
        public string revertUri { get; set; }
        public string terminalId { get; set; }
        public string transactionType { get; set; }
    }

    /// <summary>
    /// پاکت احراز هویت: کلید AES و چکیده رمز شده با کلید عمومی درگاه (data) و بردار آغازین (iv)، هر دو هگز
    /// </summary>
    public class AuthenticationEnvelopeModel
    {
        public string data { get; set; }
        public string iv { get; set; }
    }

    /// <summary>
    /// پاسخ توکن ایران کیش: responseCode برابر "00" و status درست یعنی موفق
    /// </summary>
    public class IranKishTokenResponseModel
    {
        public string responseCode { get; set; }
        public string description { get; set; }
        public bool status { get; set; }
        public IranKishTokenResultModel result { get; set; }
    }

    public class IranKishTokenResultModel
    {
        public string token { get; set; }
        public long initiateTimeStamp { get; set; }
        public long expiryTimeStamp { get; set; }
        public string transactionType { get; set; }
    }
}
