namespace Elrarel.Web.Share.Enums
{
    /// <summary>
    /// DriverLicensing.LicenseStatusId as an office records a driver's licence: 1 registered and not yet approved (read beside 21,
    /// the request being issued, by CDriver.GetAllDriverLicensing), 2 approved (the valid licence everywhere in the code),
    /// 3 rejected, 16 expired (UtcmsExtensions.UtcmsToElrarelLicenseStatusMap turns UTCMS's "expired" into 16).
    /// </summary>
    public enum DriverLicenseStatus
    {
        NotApproved = 1,
        Approved = 2,
        Rejected = 3,
        Expired = 16
    }
}
