namespace Elrarel.Web.Share
{
    /// <summary>
    /// SystemMessages.SystemMessageId of the company licensing SMS. Ids run per subsystem in hundreds in the code
    /// (traffic licences 401/403, vouchers 503): the company licensing subsystem (Lis_Licensing, 1) takes 1xx.
    /// </summary>
    public enum ElrarelSystemMessageTemplate
    {
        MsgID_ElrarelLicensingSMS = 101,
        MsgID_ElrarelLicensingLackOfCreditSMS = 102,
        MsgID_ElrarelLicensingSubSystemSMS = 103,
        MsgID_ElrarelLicensingCancelSMS = 104
    }
}
