/*
 * Keeps one ElrarelEntities context in a static field, which the static constructor creates once
 * before the first call to Calc; every call then shares that context.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;

namespace Elrarel.Payment.Services
{
    public class CWalletChargeCalc
    {
        static ElrarelEntities db = null;
        static CWalletChargeCalc()
        {
            db = new ElrarelEntities();
        }
        public static object Calc(string fileCode, string nationalCode)
        {
            return null;
        }
    }
}
