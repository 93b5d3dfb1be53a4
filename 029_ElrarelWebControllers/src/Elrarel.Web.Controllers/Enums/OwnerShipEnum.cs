namespace Elrarel.Web.Controllers
{
    /// <summary>Licensing.OwnerShipTypeId: 1 a natural person (found by NationalCode), any other a legal one (by NationalId), as UTCMS gives it.</summary>
    public enum OwnerShipEnum
    {
        IsRealPerson = 1
    }
}
