/*
 * Records one imported driver-license entry: raw result text and a vehicle list as strings,
 * license and request ids, a tracking code, linked local ids, the import time and flags, with no
 * logic.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class UtcmsCartableImportedDriverLicenses
    {
        public long Id { get; set; }
        public string ResultValue { get; set; }
        public string ResultVehicles { get; set; }
        public Nullable<long> DriverLicenseId { get; set; }
        public Nullable<long> DriverRequestLicenseId { get; set; }
        /// <summary>
        /// TrackingCode is decimal rather than long, so whole numbers longer than 19 digits stay
        /// exact; a long stops at 9,223,372,036,854,775,807.
        /// </summary>
        public Nullable<decimal> TrackingCode { get; set; }
        public string NationalCode { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<int> DriverId { get; set; }
        public Nullable<int> DriverLicensingId { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
