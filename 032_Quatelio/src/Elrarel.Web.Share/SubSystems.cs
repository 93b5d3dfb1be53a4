namespace Elrarel.Web.Share
{
    /// <summary>SubSystems.SubSystemId of the parts whose licence statuses are granted per user.</summary>
    public enum SubSystems
    {
        Lis_Licensing = 1,
        Vouchers = 2,
        DriverLicense = 3
    }
}
