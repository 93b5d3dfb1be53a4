/*
 * Monthly form of the per-date vehicle count row. Year and month are nullable, while the three
 * Persian-named counts are plain int and read 0 when unset.
 */
using System;

namespace Elrarel.Web.DAL
{
    public  class spReport_CountOfRegisteredVehiclesInMonth_Result
    {
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public int وانت { get; set; }
        public int کامیونت { get; set; }
        public int کامیون { get; set; }
    }
}
