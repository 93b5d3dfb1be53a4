/*
 * Holds one traffic row: province, plate, VIN, national code, source and destination coordinates,
 * distance, amount, transaction time and title, plus the requesting user and the person's first
 * and last name.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwMotorcyclesTrafficLogsByDetails
    {
        public int TrafficId { get; set; }
        public Nullable<int> ProvinceId { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public string Vin { get; set; }
        public string NationalCode { get; set; }
        /// <summary>
        /// The coordinates are decimal?, which keeps the stored decimal digits exactly instead of
        /// rounding them to binary fractions as double would.
        /// </summary>
        public Nullable<decimal> SourceLat { get; set; }
        public Nullable<decimal> SourceLong { get; set; }
        public Nullable<decimal> DestLat { get; set; }
        public Nullable<decimal> DestLong { get; set; }
        public Nullable<int> Distance { get; set; }
        public Nullable<int> Amount { get; set; }
        public Nullable<System.DateTime> TransactionDateTime { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// TransactionYear, TransactionMonth and TransactionDay are separate from
        /// TransactionDateTime. They are not derived from it here, so they can disagree or be null
        /// on their own.
        /// </summary>
        public Nullable<int> TransactionYear { get; set; }
        public Nullable<int> TransactionMonth { get; set; }
        public Nullable<int> TransactionDay { get; set; }
        public string RequestByUser { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
