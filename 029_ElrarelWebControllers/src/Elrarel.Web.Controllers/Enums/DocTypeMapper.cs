namespace Elrarel.Web.Controllers
{
    /// <summary>
    /// FileAttachments.FileAttachmentTypeId of a driver's documents (FnId = DriverId). 026 LmsManager.ImportDriverImagesAsync stores the
    /// same documents taken from LMS under 133, 145, 137, 144, 161 and 162 (its image types 1, 4, 5, 6, 7, 8).
    /// </summary>
    public enum DocTypeMapper
    {
        DriverDriverLicensingImage = 133,
        DriverLicensingDrivingLicenseImage = 145,
        DriverBackOfDriverLicenseImage = 137,
        DriverHealthCardImage = 144,
        DriverNonAddictionImage = 161,
        DriverEndOfMilitaryServiceCardImage = 162
    }
}
