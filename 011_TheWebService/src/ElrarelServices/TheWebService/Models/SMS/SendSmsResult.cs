/*
 * Holds two integers: an SMS state id and a count of messages sent.
 */
namespace Elrarel.Models.SMS
{

    public class SendSmsResultModel
    {
        public int SmsStateId { get; set; }
        public int SentCount { get; set; }
    }

}
