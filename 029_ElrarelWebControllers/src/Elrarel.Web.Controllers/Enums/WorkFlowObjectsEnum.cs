namespace Elrarel.Web.Controllers
{
    /// <summary>WorkFlowEvents.SubSystemId of a licence request's events: vehicle licensing's subsystem.</summary>
    public enum WorkFlowObjectsEnum
    {
        LicensingRequest = (int)Elrarel.Web.Share.SubSystems.Lis_Licensing
    }
}
