namespace Elrarel.Web.Controllers
{
    /// <summary>SubSystems.SubSystemId of driver licensing (Elrarel.Web.Share.SubSystems.DriverLicense), also the certificate type printed for it.</summary>
    public enum DriverLicensingTypes
    {
        DriverLicensing = (int)Elrarel.Web.Share.SubSystems.DriverLicense
    }
}
