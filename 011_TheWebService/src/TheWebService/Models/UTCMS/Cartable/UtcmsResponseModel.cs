/*
 * Carries a result code, a message, cookie and token strings, and two dynamic members whose shape
 * depends entirely on what is assigned.
 */
namespace Elrarel.Models.UTCMS.Cartable
{
    public class UtcmsResponseModel
    {
        public int ResultCode { get; set; }

        public string ResultMessage { get; set; }

        public string Cookie { get; set; }

        public string RequestVerificationToken { get; set; }

        public dynamic SentParam { get; set; }

        public dynamic ExceptionObject { get; set; }
    }

}
