/*
 * Holds one billing line tied to a licensing record: plate fields, bill number and date, amount
 * and description.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwLicensingWithDetails
    {
        public Nullable<int> LicensingId { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public string MISPlaque { get; set; }
        /// <summary>
        /// billNumber is a non-nullable long and reads 0 when unset, while LicensingId and Amount
        /// are nullable.
        /// </summary>
        public long billNumber { get; set; }
        public Nullable<System.DateTime> billDate { get; set; }
        public string RequestByUser { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<long> Amount { get; set; }
        public string description { get; set; }
    }
}
