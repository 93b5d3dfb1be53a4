/*
 * Parallels the driver-license import record for vehicle licenses: raw result and driver list as
 * strings, license ids, tracking code, plate number, VIN, linked local ids and flags.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class UtcmsCartableImportedLicenses
    {
        public long Id { get; set; }
        public string ResultValue { get; set; }
        public string ResultDrivers { get; set; }
        public Nullable<long> LicenseId { get; set; }
        public Nullable<long> RequestLicenseId { get; set; }
        public Nullable<decimal> TrackingCode { get; set; }
        /// <summary>
        /// PlateNo is an int, so a leading zero is lost; for example, 0123 is stored as 123.
        /// </summary>
        public Nullable<int> PlateNo { get; set; }
        public string VIN { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<int> VehicleId { get; set; }
        public Nullable<int> LicensingId { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
