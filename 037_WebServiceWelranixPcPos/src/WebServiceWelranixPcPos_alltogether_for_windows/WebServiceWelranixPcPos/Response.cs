/*
 * Carries an outcome: success flag, codes, extra text, and transaction and terminal details.
 */
using System.Web;

namespace WebServiceWelranixPcPos
{
    public class Response
    {
        public bool Success;
        public int ErrorCode;
        public int WarningCode;
        public string AdditionalData = "";
        public Transaction TransactionInfo;
        public PosInfo PosInformation;
    }
}
