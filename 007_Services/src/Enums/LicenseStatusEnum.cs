namespace Elrarel.Customize.Fennodex.Enums
{
    /// <summary>
    /// Licensing.LicenseStatusId as the Fennodex vehicle-licence jobs read and write it; the numbers are those the driver-licence
    /// twin (FennodexDriverLicensingService) writes in the same places: 3 rejected, 21 being issued and 14 issued but unpaid
    /// (the request whose payment is awaited, EnumLmsDriverLicenseStatus.WaitingForPayment in 029).
    /// </summary>
    public enum LicenseStatusEnum
    {
        UnDefined = 3,
        Sarian = 14,
        RequestForPointPayment = 14,
        Pending = 21
    }
}
