/*
 * Holds one driver licence record: the licence number, status and dates, fleet and licence type
 * ids, personal and birthplace data, health card details, paid and new-licence flags, and the last
 * acceptance and rejection. A block of fields prefixed UTCMS keeps result text, a result code, a
 * tracking code, ids and dates under that name, next to the local ElrarelCreateDate.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class DriverLicensing
{

    public int DriverLicenseId { get; set; }

    /// <summary>
    /// Non-nullable, so an unset instance holds 0 rather than null, unlike the Nullable ids that
    /// follow.
    /// </summary>
    public int DriverId { get; set; }

    public Nullable<System.Guid> DriverLicenseGUID { get; set; }

    public Nullable<int> LicenseStatusId { get; set; }

    public string LicenseNumber { get; set; }

    public Nullable<System.DateTime> LicenseDate { get; set; }

    public string MunicipalityCode { get; set; }

    public Nullable<int> FleetTypeId { get; set; }

    public string NationalCode { get; set; }

    public Nullable<System.DateTime> BirthDate { get; set; }

    /// <summary>
    /// A string code kept beside the numeric BirthPlaceCityId; this class does not keep the two
    /// consistent.
    /// </summary>
    public string BirthPlaceCityCode { get; set; }

    public Nullable<int> BirthPlaceCityId { get; set; }

    public Nullable<int> BirthPlaceStateId { get; set; }

    public string MobileNumber { get; set; }

    public Nullable<System.DateTime> RequestDate { get; set; }

    /// <summary>
    /// Year, month and day are held as separate nullable parts. Nothing here ties them to
    /// RequestDate or checks that they form a valid date.
    /// </summary>
    public Nullable<int> RegYear { get; set; }

    public Nullable<int> RegMonth { get; set; }

    public Nullable<int> RegDay { get; set; }

    public string RequestByUser { get; set; }

    public string UTCMSResult { get; set; }

    /// <summary>
    /// A nullable int kept apart from the UTCMSResult text; this class does not define its values.
    /// </summary>
    public Nullable<int> UTCMSResultCode { get; set; }

    public Nullable<System.DateTime> UTCMSLastUpdate { get; set; }

    public Nullable<int> UTCMSServiceTypeId { get; set; }

    public string UTCMSTrackingCode { get; set; }

    public Nullable<int> UTCMSLicenseId { get; set; }

    public string LastAcceptedByUser { get; set; }

    public Nullable<System.DateTime> LastAcceptedDate { get; set; }

    public Nullable<System.DateTime> HealthCardExpiredDate { get; set; }

    public Nullable<System.DateTime> HealthCardIssueDate { get; set; }

    public string HealthCardNumber { get; set; }

    public Nullable<int> DevCode { get; set; }

    public string DevDesc { get; set; }

    public Nullable<int> LicenseTypeId { get; set; }

    public Nullable<System.DateTime> UTCMSExpireDate { get; set; }

    public Nullable<bool> IsPaid { get; set; }

    public string RequestedBy_OfficeUsername { get; set; }

    public Nullable<bool> IsNewLicense { get; set; }

    public string LastRejectedDesc { get; set; }

    public string LastRejectedBy { get; set; }

    public Nullable<System.DateTime> LastRejectedDate { get; set; }

    /// <summary>
    /// A short, so the count tops out at 32,767; null is distinct from 0.
    /// </summary>
    public Nullable<short> SentExpireMessageCnt { get; set; }

    public Nullable<System.DateTime> UtcmsCreateDate { get; set; }

    public Nullable<System.DateTime> ElrarelCreateDate { get; set; }

    public Nullable<System.DateTime> UtcmsAcceptDate { get; set; }

    public Nullable<short> LastWorkFlowActionTypeId { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
