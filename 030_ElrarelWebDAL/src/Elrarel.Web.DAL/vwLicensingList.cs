/*
 * Carries many of the licensing properties found in vwLicensing but leaves out the account, birth,
 * insurance and technical-card details, and adds CompanyUserName. It is a plain property bag.
 * LicensingId is the only non-nullable value and reads 0 when unset, and every nullable flag or
 * date uses null to mean absent.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwLicensingList
    {
        public int LicensingId { get; set; }
        public Nullable<System.Guid> LicensingGUID { get; set; }
        /// <summary>
        /// FleetTypeTitle, CarUsageTitle, CarCategoryTitle, OwnerShipTitle and FuelTypeTitle appear
        /// without their Id properties in this class. LicenseTypeTitle, by contrast, is paired with
        /// LicenseTypeId.
        /// </summary>
        public string FleetTypeTitle { get; set; }
        public string CarUsageTitle { get; set; }
        public string CarCategoryTitle { get; set; }
        public string OwnerShipTitle { get; set; }
        public string FuelTypeTitle { get; set; }
        public string LicenseTypeTitle { get; set; }
        public Nullable<int> LicenseTypeId { get; set; }
        public string UtcmsServiceTypeTitle { get; set; }
        public Nullable<int> LicenseStatusId { get; set; }
        public string Vin { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public string StyleTip { get; set; }
        /// <summary>
        /// Inside a method body of this class, an expression written as System.X binds to this
        /// string property rather than the namespace. Type references such as System.Guid are
        /// unaffected.
        /// </summary>
        public string System { get; set; }
        public Nullable<int> VehicleId { get; set; }
        public string Capacity { get; set; }
        public string LicenseNumber { get; set; }
        public Nullable<System.DateTime> LicenseDate { get; set; }
        public string NationalCode { get; set; }
        public string OrganizationName { get; set; }
        public string NationalId { get; set; }
        public string MobileNumber { get; set; }
        public Nullable<System.DateTime> RequestDate { get; set; }
        public string RequestByUser { get; set; }
        public string UTCMSResult { get; set; }
        public Nullable<int> VehicleTypeId { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        /// <summary>
        /// These flags are three-state: a check like IsPaid == true treats null as false.
        /// </summary>
        public Nullable<bool> IsNewLicense { get; set; }
        public Nullable<bool> IsPaid { get; set; }
        public Nullable<int> UTCMSServiceTypeId { get; set; }
        public string UTCMSTrackingCode { get; set; }
        public string LastRejectedDesc { get; set; }
        public string OwnerName { get; set; }
        public string OwnerCellPhone { get; set; }
        public string OwnerUserName { get; set; }
        public string OwnerNationalCode { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string MISPlate { get; set; }
        public string LicenseStatusTitle { get; set; }
        /// <summary>
        /// CompanyUserName is the one property here that vwLicensing does not declare.
        /// </summary>
        public string CompanyUserName { get; set; }
        public Nullable<System.DateTime> UTCMSExpireDate { get; set; }
        public Nullable<System.DateTime> UTCMSLastUpdate { get; set; }
        public Nullable<System.DateTime> LastAcceptedDate { get; set; }
        public string LastAcceptedByUser { get; set; }
        public string LastRejectedBy { get; set; }
        public Nullable<System.DateTime> LastRejectedDate { get; set; }
    }
}
