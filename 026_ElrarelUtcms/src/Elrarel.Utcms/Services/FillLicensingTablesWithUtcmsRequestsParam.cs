/*
 * Plain data holder with six settable properties and no validation or defaults. Unset strings stay
 * null and PlateNo stays 0.
 */
namespace Elrarel.Utcms.Services
{
    /// <summary>پارامترهای LmsManager.FillLicensingTablesWithUtcmsRequests</summary>
    public class FillLicensingTablesWithUtcmsRequestsParam
    {
        public string TrackingCode { get; set; }
        public string NationalCode { get; set; }
        public string NationalId { get; set; }
        public int PlateNo { get; set; }
        public string Vin { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
    }
}
