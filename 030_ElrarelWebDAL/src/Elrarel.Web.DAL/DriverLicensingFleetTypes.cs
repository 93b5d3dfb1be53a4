/*
 * Plain record for a driver licensing fleet type.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public class DriverLicensingFleetTypes
    {
        public int DriverLicensingFleetTypeId { get; set; }
        public string Title { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        /// <summary>
        /// The usage id and name are set separately, and nothing here keeps them matching.
        /// </summary>
        public Nullable<int> VehicleFriendlyUsageId { get; set; }
        public string VehicleFriendlyUsageName { get; set; }
        public string CodeMapper { get; set; }
    }
}
