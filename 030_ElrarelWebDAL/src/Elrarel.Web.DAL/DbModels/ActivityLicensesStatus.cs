/*
 * Holds one license status row as plain settable properties with no logic. Every numeric and date
 * field except the int key is nullable, and nothing here checks that the dates or the RegYear,
 * RegMonth and RegDay parts agree.
 */
using System;
namespace Elrarel.Web.DAL
{

    public class ActivityLicensesStatus
    {
        public int ActivityLicenseStatusId { get; set; }
        public Nullable<int> LicensingId { get; set; }
        public Nullable<int> LicenseStatusId { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public string VIN { get; set; }
        public Nullable<System.DateTime> IssuDate { get; set; }
        public Nullable<System.DateTime> ExpireDate { get; set; }
        public Nullable<System.DateTime> UTCMSExpireDate { get; set; }
        public Nullable<System.DateTime> UpdateDate { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public string CodeMapper { get; set; }
    }
}
