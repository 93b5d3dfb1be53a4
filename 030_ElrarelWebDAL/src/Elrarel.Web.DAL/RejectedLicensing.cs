/*
 * Records one rejected licensing: key ErrorId, licensing number text, a nullable result code with
 * its text, plate, VIN, and rejection and creation dates.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class RejectedLicensing
    {
        public int ErrorId { get; set; }
        public string LicensingNumber { get; set; }
        public int? FleetResultCode { get; set; }
        public string FleetResult { get; set; }
        /// <summary>
        /// LicenseId and LicensingId are two distinct nullable ints, and nothing here keeps them
        /// related.
        /// </summary>
        public int? LicenseId { get; set; }
        public int? PlateNo { get; set; }
        public string VIN { get; set; }
        public DateTime? RejectDate { get; set; }
        public DateTime? CreateDate { get; set; }
        public int? LicensingId { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
