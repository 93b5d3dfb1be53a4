namespace Elrarel.Web.Controllers
{
    /// <summary>UTCMS request type of a vehicle licence (Extends_Params.rqsRequsetType): 1 issue, 3 extend, as LmsServices.RetUtmsRequestType reads them.</summary>
    public enum LmsLicensReqEnum
    {
        Inlt_ImportToLeftHook = 1,
        Inlt_RenewLeftHook = 3
    }
}
