namespace Elrarel.Utcms.Enums
{
    /// <summary>کد خطای هر ردیف ورود اطلاعات از UTCMS (ImportResultModel.Err; 0 بدون خطا)</summary>
    public enum ErrorManager
    {
        LmsRequestLicenseCurrentOnSystem = 1,
        UserNotFound = 2,
        UploadServiceNotResponding = 3,
        Unknown = 99
    }
}
