namespace Elrarel.Web.Share.Enums
{
    /// <summary>
    /// Licensing.LicenseStatusId of a vehicle's licence (table LicensingStatuses, subsystem Lis_Licensing): 2 is the valid licence
    /// everywhere in the code (VehiclesAccessService, CLicensing's accept), 8 the void one (UtcmsExtensions.UtcmsToElrarelLicenseStatusMap
    /// turns UTCMS's "cancelled" into 8).
    /// </summary>
    public enum LicenseVehicleStatusEnum
    {
        Validated = 2,
        Revoked = 8
    }
}
