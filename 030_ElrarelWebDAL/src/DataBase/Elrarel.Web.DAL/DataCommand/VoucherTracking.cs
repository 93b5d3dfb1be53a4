/*
 * Data class for one position sample tied to a voucher and an IMEI. It holds latitude, longitude,
 * altitude, accuracy, bearing, speed and SRID, the sample time and the creation time.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VoucherTracking
    {
        /// <summary>
        /// TrackId and VoucherId are long, unlike the int voucher ids elsewhere. All measurements
        /// are nullable doubles.
        /// </summary>
        public long TrackId { get; set; }
        public Nullable<long> VoucherId { get; set; }
        public string IMEI { get; set; }
        public Nullable<double> Lat { get; set; }
        public Nullable<double> Long { get; set; }
        public Nullable<double> Altitude { get; set; }
        public Nullable<double> Accuracy { get; set; }
        public Nullable<double> Bearing { get; set; }
        public Nullable<int> SRID { get; set; }
        public Nullable<double> Speed { get; set; }
        public Nullable<System.DateTime> TrackDateTime { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
