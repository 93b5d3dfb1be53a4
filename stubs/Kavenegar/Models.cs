// Part of the Kavenegar SDK replacement (see KavenegarApi.cs): one entry of the send answer.
namespace Kavenegar.Models
{
    public class SendResult
    {
        public long Messageid { get; set; }
        public string Message { get; set; }
        public int Status { get; set; }
        public string StatusText { get; set; }
        public string Sender { get; set; }
        public string Receptor { get; set; }
        public long Date { get; set; }
        public int Cost { get; set; }
    }
}
