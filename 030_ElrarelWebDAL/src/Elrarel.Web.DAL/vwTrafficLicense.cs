/*
 * Carries one traffic-license record with its vehicle, owner, cargo, product and last-rejection
 * details. It is a flat set of public read/write auto-properties with no methods, validation or
 * computed values. Nothing links one property to another, so an Id and its matching title string
 * can disagree unless the code that fills them keeps them in step. Plain int members start at 0 on
 * a new instance, while every Nullable and string member starts as null.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class vwTrafficLicense
    {

        /// <summary>
        /// Non-nullable, so an instance created without setting it reports 0 rather than null.
        /// VehicleId and ProductTypeId behave the same way, so a test for a missing value must
        /// compare with 0.
        /// </summary>
        public int TrafficLicenseId { get; set; }
        public Nullable<Guid> TrafficLicenseGUID { get; set; }
        public Nullable<int> LicenseStatusId { get; set; }
        public int VehicleId { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public Nullable<System.DateTime> RequestDate { get; set; }
        public string RequestBy { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        /// <summary>
        /// Three-state flag where null means no value was set. A test such as IsPaid == true treats
        /// null and false alike, while IsPaid.Value throws InvalidOperationException on null.
        /// </summary>
        public Nullable<bool> IsPaid { get; set; }
        public Nullable<System.DateTime> LicenseValidDateFrom { get; set; }
        /// <summary>
        /// Nothing here checks that this date falls after LicenseValidDateFrom, and either end may
        /// be null.
        /// </summary>
        public Nullable<System.DateTime> LicenseValidDateTo { get; set; }
        public Nullable<int> CargoTypeId { get; set; }
        public string LastRejectDesc { get; set; }
        public Nullable<System.DateTime> LastRejectDateTime { get; set; }
        public string LastRejectBy { get; set; }
        public string CargoTitle { get; set; }
        public string LicensingStatuseTitle { get; set; }
        public Nullable<int> CarCategoryId { get; set; }
        public int ProductTypeId { get; set; }
        public string CalcDescription { get; set; }
        public Nullable<int> CargoWeight { get; set; }
        public Nullable<System.DateTime> LicenseDate { get; set; }
        public string LicenseNumber { get; set; }
        public Nullable<short> LastWorkFlowActionTypeId { get; set; }
        public string CalcResultObject { get; set; }
        public string ProductTitle { get; set; }
        public string RequestByFullName { get; set; }
        public string OfficeFullName { get; set; }
        public string FinalRequestByFullName { get; set; }
        public string VIN { get; set; }
        /// <summary>
        /// Inside this class, an expression that begins with System binds to this string property
        /// rather than the namespace, so any method added here must write global::System for
        /// library calls. Type names in declarations, such as System.DateTime, are not affected.
        /// </summary>
        public string System { get; set; }
        public string Color { get; set; }
        public Nullable<int> Model { get; set; }
        public string OwnerName { get; set; }
        public string FinalRequestByUserName { get; set; }
        public string OwnerCellPhone { get; set; }
        public string OwnerUserName { get; set; }
        public string OwnerNationalCode { get; set; }
        public string VehicleLicenseStatusTitle { get; set; }
        public Nullable<System.DateTime> SymfaInqueryDate { get; set; }
        public string CarCategoryTitle { get; set; }
        public string StyleTip { get; set; }
        public Nullable<bool> IsConfirmedByOperator { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<bool> DocConfirmedByService { get; set; }
        public string Capacity { get; set; }
        public Nullable<int> CapacityKg { get; set; }
        public string FuelTypeTitle { get; set; }
        public string VehicleTypeTitle { get; set; }
        public Nullable<bool> HasSipaad { get; set; }
        public string MISPlate { get; set; }
        public Nullable<System.Guid> VehicleGUID { get; set; }
        public Nullable<int> AxelNo { get; set; }
        public Nullable<int> WheelNo { get; set; }
        public string EnginNo { get; set; }
        public string ChassisNo { get; set; }
        public Nullable<int> CylinderNo { get; set; }
        public string GPS_IMEI { get; set; }
        public string GPS_MobileNumber { get; set; }
        public Nullable<System.DateTime> SymfaIssueDate { get; set; }
        public string CarUsageTitle { get; set; }
        public string VehicleFriendlyUsageName { get; set; }
        public string LicenseStatusTitle { get; set; }
        public string SymfaStatusTitle { get; set; }
        public string MobileNumber { get; set; }
        /// <summary>
        /// Held as text, unlike the long Amount in vwTransactions, so arithmetic on it needs
        /// parsing first.
        /// </summary>
        public string Amount { get; set; }
        public Nullable<int> ProductId { get; set; }
        public string Description { get; set; }
    }
}
