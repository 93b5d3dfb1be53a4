/*
 * Exposes two shared Const messages under names the USSD code uses, and each read returns the
 * Const value.
 */
using Elrarel.Web.Share;

namespace Elrarel.Vouchers.Resources
{
    /// <summary>پیام های کاربر درگاه USSD</summary>
    public static class Message
    {
        public static string OperationSucceeded => Const.MESSAGE_SUCCESS;

        public static string SystemMessage => Const.MESSAGE_SYSTEM;
    }
}
