/*
 * Flattens one vehicle with its owner, usage, category, fuel, GPS, registration and license
 * details into a single set of settable properties. Text titles sit beside their ids (CarUsageId
 * with CarUsageTitle, LicenseStatusId with LicenseStatusTitle, FuelTypeId with FuelTypeTitle and
 * others). Nothing here checks that a title matches its id. Only VehicleId is non-nullable.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwVehiclesCompaniesDrivers
    {
        public int VehicleId { get; set; }
        public Nullable<System.Guid> VehicleGUID { get; set; }
        public string VIN { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public Nullable<int> LicenseStatusId { get; set; }
        /// <summary>
        /// Inside this class an expression beginning with System resolves to this string property
        /// rather than the namespace, so code added here would need global::System; type names such
        /// as System.Guid in declarations are unaffected.
        /// </summary>
        public string System { get; set; }
        public string StyleTip { get; set; }
        public string Color { get; set; }
        /// <summary>
        /// Model is an int while the other descriptive vehicle fields are strings, so it compares
        /// and sorts numerically.
        /// </summary>
        public Nullable<int> Model { get; set; }
        public Nullable<int> CarUsageId { get; set; }
        public string CarUsageTitle { get; set; }
        public Nullable<bool> IsConfirmedByOperator { get; set; }
        public string OwnerName { get; set; }
        public string OwnerCellPhone { get; set; }
        public string OwnerUserName { get; set; }
        public string OwnerNationalCode { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<bool> DocConfirmedByService { get; set; }
        public string FuelTypeTitle { get; set; }
        public Nullable<int> AxelNo { get; set; }
        public Nullable<int> WheelNo { get; set; }
        /// <summary>
        /// Capacity is free text and CapacityKg an int; they are stored separately and may
        /// disagree.
        /// </summary>
        public string Capacity { get; set; }
        public Nullable<int> CapacityKg { get; set; }
        public string EnginNo { get; set; }
        public string ChassisNo { get; set; }
        public Nullable<int> CylinderNo { get; set; }
        public string IssuePlace { get; set; }
        /// <summary>
        /// InstallDate is a string, not a DateTime, so it is neither parsed nor validated here and
        /// comparisons on it are textual.
        /// </summary>
        public string InstallDate { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public string DevDescribe { get; set; }
        public Nullable<int> InternalCode { get; set; }
        public string RequestByUser { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string SymfaStatusTitle { get; set; }
        public string GPS_IMEI { get; set; }
        public string GPS_MobileNumber { get; set; }
        public string DevDesc { get; set; }
        public Nullable<System.DateTime> SymfaInqueryDate { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public string MISPlate { get; set; }
        public Nullable<int> CarCategoryId { get; set; }
        /// <summary>
        /// DriverCnt and CountDriversHasLic are stored counts; nothing here ensures the second does
        /// not exceed the first.
        /// </summary>
        public Nullable<int> DriverCnt { get; set; }
        public Nullable<int> CompanyId { get; set; }
        public Nullable<int> CountDriversHasLic { get; set; }
        public string LicenseStatusTitle { get; set; }
        public Nullable<System.DateTime> SymfaIssueDate { get; set; }
        public Nullable<int> FuelTypeId { get; set; }
        public Nullable<int> VehicleTypeId { get; set; }
        public string Expr1 { get; set; }
        public string Expr2 { get; set; }
        public string CarCategoryTitle { get; set; }
        public string VehicleTypeTitle { get; set; }
        public Nullable<bool> HasSipaad { get; set; }
        public string VehicleFriendlyUsageName { get; set; }
    }
}
