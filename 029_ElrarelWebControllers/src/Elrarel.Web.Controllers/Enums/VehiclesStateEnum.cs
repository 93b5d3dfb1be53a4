namespace Elrarel.Web.Controllers
{
    /// <summary>VehiclesTracking.State written when an office accepts (2) or rejects (3) a licence, the licence's own status ids.</summary>
    public enum VehiclesStateEnum
    {
        Accepted = 2,
        Rejected = 3
    }
}
