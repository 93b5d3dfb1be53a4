/*
 * Gives the vehicle-licensing subsystem its own enum, so requests can be tagged with it.
 */
namespace Elrarel.Web.Controllers
{
    /// <summary>SubSystems.SubSystemId of vehicle licensing (Elrarel.Web.Share.SubSystems.Lis_Licensing).</summary>
    public enum RequestSubSystemEnums
    {
        LicensingSubSystemId = (int)Elrarel.Web.Share.SubSystems.Lis_Licensing
    }
}
