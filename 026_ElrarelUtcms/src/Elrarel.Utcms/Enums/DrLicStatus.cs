namespace Elrarel.Utcms.Enums
{
    /// <summary>وضعیت پروانه اشتغال راننده در سامانه (DriverLicensing.LicenseStatusId) پس از ارسال به UTCMS</summary>
    public enum DrLicStatus
    {
        Rejected = 4,
        UploadToUtcmsError = 15
    }
}
