namespace Elrarel.Utcms.Enums
{
    /// <summary>
    /// وضعیت پروانه در سامانه (Licensing.LicenseStatusId / DriverLicensing.LicenseStatusId), with the numbers the
    /// neighbouring code writes as literals: 2 فعال، 16 نیاز به بروزرسانی، 8 باطل، 21 در حال صدور، 14 در حال صدور پرداخت نشده
    /// (UtcmsExtensions.UtcmsToElrarelLicenseStatusMap, LmsManager.SubmitRequestAsync).
    /// </summary>
    public enum LicenseStatus
    {
        Active = 2,
        ExistLicense = Active,
        InvalidLicense = 8,
        KillLicense = InvalidLicense,
        InLicensingButNotPaid = 14,
        ExistingLicenseNeedsUpdate = 16,
        OldLicense = ExistingLicenseNeedsUpdate,
        InLicensing = 21,
        Temporary = InLicensing
    }
}
