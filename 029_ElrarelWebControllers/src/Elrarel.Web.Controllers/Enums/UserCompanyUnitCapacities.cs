namespace Elrarel.Web.Controllers
{
    /// <summary>SecurityGroups.SecurityGroupId of the gateway's users, who see every driver licence status (CDriver.LicensingListAsync); 15, the other general group.</summary>
    public enum UserCompanyUnitCapacities
    {
        OshanGateWayUser = 15
    }
}
