namespace CustomizeFennodex.Models.ModelClasses.DriverLicensingEnums
{
    /// <summary>DriverLicensing.LicenseStatusId written by the driver-licence jobs: 3 rejected, as FennodexDriverLicensingService writes it.</summary>
    public enum EnumDriverLicensingStatus
    {
        LicenseRejected = 3
    }
}
