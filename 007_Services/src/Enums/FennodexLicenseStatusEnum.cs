namespace Elrarel.Customize.Fennodex.Enums
{
    /// <summary>UTCMS's LicenseStatus of a licence in force (OthServices/PublicServices results): the driver twin tests 5 and 6.</summary>
    public enum FennodexLicenseStatusEnum
    {
        REGULAR = 5,
        EXTENDED = 6
    }
}
