/*
 * Holds a license inquiry result, which LicenseInquiryImportAndResultModel stores as
 * UtcmsInquiryResult. Most fields come in license and request pairs: code mapper, tracking code,
 * status, title and city.
 */
using System;
using Elrarel.Utcms.Models;

namespace Elrarel.Utcms.Models
{
    public class LicenseInquiryResult
    {
        public bool IsSucceed { get; set; }
        /// <summary>
        /// Nullable, so a missing expiry stays null. ExpireDateShamsi is a separate text field and
        /// is not derived from this value here.
        /// </summary>
        public DateTime? ExpireDate { get; set; }
        public string ExpireDateShamsi { get; set; }
        public bool HasLicense { get; set; }
        public int LicenseId { get; set; }
        public string LicenseNumber { get; set; }
        public int LicenseStatus { get; set; }
        /// <summary>
        /// A second status int kept alongside LicenseStatus; nothing here links the two values.
        /// </summary>
        public int ElrarelLicenseStatus { get; set; }
        public string LicenseCodeMapper { get; set; }
        public string RequestCodeMapper { get; set; }
        public string PlateNo { get; set; }
        public string MISPlateNo { get; set; }
        public int RequestStatus { get; set; }
        public int RequestType { get; set; }
        public string LicenseTrackingCode { get; set; }
        public string RequestTrackingCode { get; set; }
        public bool IsActive { get; set; }
        public bool IsValidVin { get; set; }
        public string LicenseStatusTitle { get; set; }
        public string RequestStatusTitle { get; set; }
        public string LicenseCity { get; set; }
        public string RequestCity { get; set; }

        public string RequestTypeTitle { get; set; }
        public string RequestRejectDescription { get; set; }
        public string ServiceExceptionMessage { get; set; }
    }
}
