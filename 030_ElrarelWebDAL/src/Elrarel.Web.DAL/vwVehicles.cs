/*
 * Holds one vehicle row as public read/write auto-properties with no behaviour. It covers
 * identification and plate, make and appearance, owner details, technical data, GPS and mobile GPS
 * identifiers, status Ids with their titles, and Symfa dates. VehicleId is the only non-nullable
 * member, so it reads 0 when unset, and every other member starts as null.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class vwVehicles
    {
        public int VehicleId { get; set; }
        public Nullable<System.Guid> VehicleGUID { get; set; }
        public string VIN { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public Nullable<int> LicenseStatusId { get; set; }
        /// <summary>
        /// Because this string property is named System, an expression starting with System inside
        /// this class binds to it rather than the namespace, so library calls added here need
        /// global::System.
        /// </summary>
        public string System { get; set; }
        public string StyleTip { get; set; }
        public string Color { get; set; }
        public Nullable<int> Model { get; set; }
        public Nullable<bool> IsConfirmedByOperator { get; set; }
        public string OwnerName { get; set; }
        public string OwnerCellPhone { get; set; }
        public string OwnerUserName { get; set; }
        public string OwnerNationalCode { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<bool> DocConfirmedByService { get; set; }
        public Nullable<int> AxelNo { get; set; }
        public Nullable<int> WheelNo { get; set; }
        public string Capacity { get; set; }
        public Nullable<int> CapacityKg { get; set; }
        public string EnginNo { get; set; }
        public string ChassisNo { get; set; }
        public Nullable<int> CylinderNo { get; set; }
        public string IssuePlace { get; set; }
        /// <summary>
        /// Held as a string, unlike CreatedDate and the Symfa dates, so comparing or sorting by it
        /// follows text order, not date order, unless it is parsed first.
        /// </summary>
        public string InstallDate { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public string DevDescribe { get; set; }
        public Nullable<int> InternalCode { get; set; }
        public string RequestByUser { get; set; }
        public Nullable<int> DevCode { get; set; }
        /// <summary>
        /// GPS_IMEI/GPS_MobileNumber and MobileGPS_IMEI/MobileGPS_MobileNumber are two independent
        /// pairs, and setting one pair leaves the other unchanged.
        /// </summary>
        public string GPS_IMEI { get; set; }
        public string GPS_MobileNumber { get; set; }
        public string DevDesc { get; set; }
        public Nullable<System.DateTime> SymfaInqueryDate { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public Nullable<int> CarCategoryId { get; set; }
        public Nullable<System.DateTime> SymfaIssueDate { get; set; }
        public Nullable<int> CarUsageId { get; set; }
        public Nullable<int> FuelTypeId { get; set; }
        public Nullable<int> VehicleTypeId { get; set; }
        /// <summary>
        /// A string held separately from the numeric PlateNo; nothing derives one from the other.
        /// </summary>
        public string MISPlate { get; set; }
        public string LicenseStatusTitle { get; set; }
        public string CarCategoryTitle { get; set; }
        public string FuelTypeTitle { get; set; }
        public string VehicleTypeTitle { get; set; }
        public Nullable<bool> HasSipaad { get; set; }
        public string CarUsageTitle { get; set; }
        public string SymfaStatusTitle { get; set; }
        public Nullable<int> VehicleFriendlyUsageId { get; set; }
        public string VehicleFriendlyUsageName { get; set; }
        public Nullable<int> SymfaStatusId { get; set; }
        public string MobileGPS_IMEI { get; set; }
        public string MobileGPS_MobileNumber { get; set; }
    }
}
