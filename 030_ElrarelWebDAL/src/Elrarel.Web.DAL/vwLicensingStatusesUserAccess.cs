/*
 * Combines a license status, a sub-system and a user with IsShow and IsEdit flags, all as settable
 * properties. LicenseStatusesUserAccessId is the only non-nullable value.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwLicensingStatusesUserAccess
    {
        public Nullable<int> LicenseStatusId { get; set; }
        public string LicenseStatusTitle { get; set; }
        public string LicensingSubSystemTitle { get; set; }
        public Nullable<int> SubSystemId { get; set; }
        public int LicenseStatusesUserAccessId { get; set; }
        public string UserName { get; set; }
        public Nullable<int> UserId { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// LsId and LicenseStatusId are separate nullable ints, and nothing here requires them to
        /// match.
        /// </summary>
        public Nullable<int> LsId { get; set; }
        public string RequestByUser { get; set; }
        /// <summary>
        /// IsShow and IsEdit are independent, so a row may have IsEdit true while IsShow is false
        /// or null.
        /// </summary>
        public Nullable<bool> IsShow { get; set; }
        public Nullable<bool> IsEdit { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
    }
}
