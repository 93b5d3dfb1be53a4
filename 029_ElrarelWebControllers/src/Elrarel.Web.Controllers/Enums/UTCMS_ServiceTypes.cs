namespace Elrarel.Web.Controllers
{
    /// <summary>DriverLicensing.UTCMSServiceTypeId: 1 register and 2 modify (026 LmsManager); the smart-card request takes 3.</summary>
    public enum UTCMS_ServiceTypes
    {
        CardSmart = 3
    }
}
