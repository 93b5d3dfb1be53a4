namespace Elrarel.Web.Share
{
    /// <summary>Ids the voucher service writes into the SMS it sends (SendSmsModel.SystemMessageId, SubSystemId).</summary>
    public static class ShareEnums
    {
        /// <summary>SystemMessages.SystemMessageId</summary>
        public enum SystemMessages
        {
            Send_VoucherResult_503 = 503
        }

        /// <summary>SubSystems.SubSystemId, as Elrarel.Web.Share.SubSystems</summary>
        public enum SubSystems
        {
            Vouchers = (int)global::Elrarel.Web.Share.SubSystems.Vouchers
        }
    }
}
