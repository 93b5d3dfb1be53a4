namespace Elrarel.Utcms.Enums
{
    /// <summary>وضعیت پروانه اشتغال راننده (DriverLicensing.LicenseStatusId); the numbers are the ones LmsManager.ImportLmsData notes beside them.</summary>
    public enum DriverLicenseStatusEnums
    {
        AfterExtendRemphasisBy_Approved = 2,
        AfterExtend = 8,
        AfterExtendRemphasisByChangingService = 16,
        Pending = 21
    }
}
