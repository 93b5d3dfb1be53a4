namespace Elrarel.Web.Controllers
{
    /// <summary>UTCMS licence usage type sent with an issue/extend (Extends_Params.licenseUsageTypeList); no source gives its id: 1, the one 026 LmsManager sends.</summary>
    public enum LicenseTypeEnums
    {
        PublicUse_SharedTaxi_TaxiLimited = 1
    }
}
