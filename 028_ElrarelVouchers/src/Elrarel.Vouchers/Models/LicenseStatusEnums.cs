namespace Elrarel.Vouchers.Models
{
    /// <summary>LicenseStatusId of Licensing, DriverLicensing and Companies: 2 is a valid licence throughout the code</summary>
    public enum LicenseStatusEnums
    {
        Valid = 2
    }
}
