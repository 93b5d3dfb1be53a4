/*
 * Pairs a province with one of its cities, each with a name and code.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwProvinceCities
    {
        public int ProvinceId { get; set; }
        public string ProvinceName { get; set; }
        public string ProvinceIranCode { get; set; }
        /// <summary>
        /// CityId is nullable while ProvinceId is not, so the type allows a row that has a province
        /// and no city.
        /// </summary>
        public Nullable<int> CityId { get; set; }
        public string CityName { get; set; }
        public string CityIranCode { get; set; }
    }
}
