namespace Elrarel.Web.PcPos
{
    /// <summary>UTCMS request type (rqsRequestType): 1 a new licence (026 UTCMSManager).</summary>
    public enum VehicleRequestTypes
    {
        NewLicense = 1
    }
}
