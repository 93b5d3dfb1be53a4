namespace Elrarel.Web.Controllers
{
    /// <summary>
    /// FileAttachments.FileAttachmentTypeId read to print a driver's licence: the driver's photo (FnId = DriverId, as DocTypeMapper's
    /// licensing photo) and the licence card's background saved by CVersionSettings (FnId = VersionId, type 149).
    /// </summary>
    public enum SystemDefFileAttachmentTypes
    {
        DriverPhoto = (int)DocTypeMapper.DriverDriverLicensingImage,
        LicenseImage = 149
    }
}
