/*
 * Declares the enumerations for error codes, language and channel type; the error codes run in
 * order from 201 to 205.
 */
using System.Web;

namespace WebServiceWelranixPcPos
{
    public class Enums
    {
        public enum ErrorCodesEnum
        {
            ConnectionError = 201,
            SendDataError = 202,
            ResponseIsNull= 203,
            ResponseCanNotBeParsed = 204,
            RecievedDataIsNotSucceedButErrorCodeNotProvidedToo = 205
        }
        public enum Language
        {
            en = 1,
            fa = 2
        }
        public enum ChannelType
        {
            SerialPort = 1,
            Socket = 2
        }
    }
}
