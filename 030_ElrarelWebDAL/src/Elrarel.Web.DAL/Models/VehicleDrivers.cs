/*
 * Links one vehicle id and one driver id. Its lifecycle is kept as separate nullable dates for
 * creation, acceptance, rejection and three kinds of deletion, plus flags, and nothing here orders
 * or excludes them.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class VehicleDrivers
    {
        public int VehicleDriverId { get; set; }
        public int VehicleId { get; set; }
        public int DriverId { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<System.DateTime> AcceptedDate { get; set; }
        public Nullable<System.DateTime> RejectedDate { get; set; }
        /// <summary>
        /// The three deletion dates and IsDeleted are independent, so a check on IsDeleted alone
        /// does not see a deletion date set here.
        /// </summary>
        public Nullable<System.DateTime> DeletedByDriverDate { get; set; }
        public Nullable<System.DateTime> DeletedByVehicleOwnerDate { get; set; }
        public Nullable<System.DateTime> DeletedByAdminDate { get; set; }
        public Nullable<bool> IsValid { get; set; }
        public Nullable<bool> IsAddedByOwner { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsUtcmsUpdated { get; set; }
        public Nullable<System.DateTime> UtcmsCheckdDate { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
