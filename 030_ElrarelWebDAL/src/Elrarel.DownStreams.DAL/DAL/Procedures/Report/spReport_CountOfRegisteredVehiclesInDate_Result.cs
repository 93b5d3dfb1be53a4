/*
 * One row per date (rdate) with three nullable integer counts under Persian property names.
 */
using System;

namespace Elrarel.Web.DAL
{
    public  class spReport_CountOfRegisteredVehiclesInDate_Result
    {
        public Nullable<System.DateTime> rdate { get; set; }
        public Nullable<int> وانت { get; set; }
        public Nullable<int> کامیونت { get; set; }
        public Nullable<int> کامیون { get; set; }
    }
}
