/*
 * Carries a VIN and plate pair with a nullable count, cnt, for that pair.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwVehiclesDuplicate
    {
        public string VIN { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public Nullable<int> cnt { get; set; }
    }
}
