namespace Elrarel.Web.Share.Enums
{
    public static class SmsStateEnums
    {
        /// <summary>SentMessages.SmsStateId (table SmsStates): whether the gateway took the message.</summary>
        public enum SmsState
        {
            Success = 1,
            UnSuccess = 2
        }
    }
}
