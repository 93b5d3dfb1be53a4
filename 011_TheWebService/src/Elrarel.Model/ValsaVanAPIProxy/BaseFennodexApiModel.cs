namespace Elrarel.ValsaVanAPIProxy.Models
{
    /// <summary>The base of the models sent to the Fennodex (ValsaVan) API; it adds no members of its own.</summary>
    public class BaseFennodexApiModel
    {
    }
}
