namespace Elrarel.Utcms.Enums
{
    /// <summary>شناسه پیام سیستمی پیامک (SendSmsModel.SystemMessageId)</summary>
    public enum SmsSystemMessageType
    {
        DriverLicensingIssued = 301
    }
}
