namespace Elrarel.Web.Share.Enums
{
    /// <summary>
    /// SentMessages.SystemMessageId (table SystemMessages) of the SMS that user accounts send: the activation code and a new password.
    /// No source gives these ids (the tree's messages are numbered by subsystem: 401/403 traffic licences, 602 tickets, 701 verify codes): the back office (10) takes 1001 and 1002.
    /// </summary>
    public enum SmsEnums
    {
        ActiveCode = 1001,
        NewPassSent = 1002
    }
}
