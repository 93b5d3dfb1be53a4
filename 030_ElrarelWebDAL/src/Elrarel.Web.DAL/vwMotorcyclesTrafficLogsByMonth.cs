/*
 * Holds a distance total for one national code, plate and VIN, alongside a transaction time.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwMotorcyclesTrafficLogsByMonth
    {
        public string NationalCode { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public string Vin { get; set; }
        /// <summary>
        /// SumDistance is an int?, so a total above 2,147,483,647 cannot be stored here.
        /// </summary>
        public Nullable<int> SumDistance { get; set; }
        public Nullable<System.DateTime> TransactionDateTime { get; set; }
    }
}
