namespace Elrarel.Web.PcPos
{
    /// <summary>UTCMS fleet ownership type: 1 حقیقی، 2 حقوقی دولتی، 3 حقوقی خصوصی، 4 شهرداری (VehiclesService.retFleetOwnershipType).</summary>
    public enum OwnershipTypes
    {
        Private = 1,
        GovPublic = 2,
        NonGovPublic = 3,
        Body = 4
    }
}
