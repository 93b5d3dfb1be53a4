namespace Elrarel.Customize.Fennodex.Enums
{
    /// <summary>DriverLicensing.LicenseStatusId of a Fennodex driver-licence request: 14 issued but unpaid, as LicenseStatusEnum.RequestForPointPayment.</summary>
    public enum FennodexLicenseRequestStatus
    {
        Awaiting_Pay = 14
    }
}
