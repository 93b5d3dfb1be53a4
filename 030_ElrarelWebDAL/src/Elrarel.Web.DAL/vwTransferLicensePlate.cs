/*
 * Holds one plate-transfer row as read/write properties with no behaviour. It describes a vehicle
 * with its owner and category details, and a second vehicle given by ExistVehicleVIN and
 * ExistVehicleId.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class vwTransferLicensePlate
    {
        public string MISPlate { get; set; }
        /// <summary>
        /// Because this string property is named System, an expression starting with System inside
        /// this class binds to it, not to the namespace.
        /// </summary>
        public string System { get; set; }
        public string StyleTip { get; set; }
        public string Color { get; set; }
        public string OwnerName { get; set; }
        public string OwnerCellPhone { get; set; }
        public string OwnerUserName { get; set; }
        public Nullable<int> Model { get; set; }
        public string CarCategoryTitle { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> CarCategoryId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<bool> IsConfirmedByOperator { get; set; }
        public string NationalCode { get; set; }
        public string FuelTypeTitle { get; set; }
        public string VIN { get; set; }
        /// <summary>
        /// CreateDate and CreatedDate are two separate members, and writing one does not update the
        /// other.
        /// </summary>
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string Description { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public int TransferPlateVehicleId { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public Nullable<int> VehicleId { get; set; }
        public string ExistVehicleVIN { get; set; }
        public Nullable<int> ExistVehicleId { get; set; }
    }
}
