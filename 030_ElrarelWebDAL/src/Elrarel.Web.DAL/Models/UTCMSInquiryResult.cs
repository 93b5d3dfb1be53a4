/*
 * Holds an inquiry outcome as independent nullable fields and computes nothing, so any derived
 * value, such as a registration date built from its three parts, is the caller's job.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class UTCMSInquiryResult
    {
        public int InqueryResultId { get; set; }
        public Nullable<System.DateTime> ExpireDate { get; set; }
        public string ExpireDateShamsi { get; set; }
        public Nullable<bool> HasLicense { get; set; }
        public Nullable<int> LicenseID { get; set; }
        public string LicenseNumber { get; set; }
        public Nullable<int> LicenseStatus { get; set; }
        public Nullable<int> DataTypeId { get; set; }
        public Nullable<bool> IsValidVin { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        /// <summary>
        /// RegYear, RegMonth and RegDay are separate and unchecked: new DateTime(RegYear.Value,
        /// RegMonth.Value, RegDay.Value) throws if any part is null, or if a part is out of range,
        /// such as month 13.
        /// </summary>
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public string CodeMapper { get; set; }
    }
}
