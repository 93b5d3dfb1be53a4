namespace Elrarel.Customize.Fennodex.Enums
{
    /// <summary>SendSmsModel.SubSystemId of the driver-licence jobs' SMS (the twin writes 3, Elrarel.Web.Share.SubSystems.DriverLicense).</summary>
    public enum ConstSubSystems
    {
        DriverLicense = (int)global::Elrarel.Web.Share.SubSystems.DriverLicense
    }
}
