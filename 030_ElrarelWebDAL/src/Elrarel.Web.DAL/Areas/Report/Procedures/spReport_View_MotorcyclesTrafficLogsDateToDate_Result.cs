/*
 * One row per vehicle with a national code, plate number, Vin and a nullable summed distance.
 */
using System;

namespace Elrarel.Web.DAL
{
    public  class spReport_View_MotorcyclesTrafficLogsDateToDate_Result
    {
        public string NationalCode { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public string Vin { get; set; }
        public Nullable<int> SumDistance { get; set; }
    }
}
