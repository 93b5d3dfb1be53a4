/*
 * Holds terminal and merchant identifiers; fields start empty but MerchantName starts null.
 */
using System.Web;

namespace WebServiceWelranixPcPos
{
    public class PosInfo
    {
        public string TerminalId = "";
        public string SerialNumber = "";
        public string MerchantId = "";
        public string MerchantName { get; set; }
    }
}
