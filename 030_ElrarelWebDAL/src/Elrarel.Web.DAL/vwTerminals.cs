/*
 * Describes one terminal with its city and province names and codes, GUID, activity and deletion
 * flags, and creation data.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwTerminals
    {
        /// <summary>
        /// TerminalId is the only non-nullable property and reads 0 on a new instance.
        /// </summary>
        public int TerminalId { get; set; }
        public string TerminalName { get; set; }
        public Nullable<int> CityId { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<int> ProvinceId { get; set; }
        public string ProvinceName { get; set; }
        public string ProvinceIranCode { get; set; }
        public string CityName { get; set; }
        public string CityIranCode { get; set; }
        public Nullable<System.Guid> TerminalGUID { get; set; }
        /// <summary>
        /// IsActive and IsDeleted are independent three-state flags, so a terminal may be marked
        /// both active and deleted; the class does not prevent it.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<System.DateTime> DeletedDate { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
