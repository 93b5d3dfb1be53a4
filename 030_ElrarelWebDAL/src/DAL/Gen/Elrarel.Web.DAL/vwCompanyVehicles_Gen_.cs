/*
 * Combines a vehicle's identity, owner, GPS and technical details with its company's registration
 * and license data in one flat set of auto-properties. The class carries no logic: callers assign
 * and read members directly, and related ids, titles and dates sit side by side without checks.
 * The company members repeat those of the company-level shapes, so each instance carries the full
 * company data alongside one vehicle.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Elrarel.Web.DAL
{
    public class vwCompanyVehicles
    {
        /// <summary>
        /// VehicleId, like CompanyVehicleId, is nullable, so an instance can hold company data with
        /// no vehicle ids set.
        /// </summary>
        public System.Nullable<int> VehicleId { get; set; }
        public System.Nullable<System.Guid> VehicleGUID { get; set; }
        public string VIN { get; set; }
        public System.Nullable<int> PlateNo { get; set; }
        public System.Nullable<int> LicenseStatusId { get; set; }
        public string System { get; set; }
        public string Color { get; set; }
        public System.Nullable<int> Model { get; set; }
        /// <summary>
        /// These booleans are nullable, so each has three states: true, false, and null for unset.
        /// </summary>
        public System.Nullable<bool> IsConfirmedByOperator { get; set; }
        public string OwnerName { get; set; }
        public string OwnerCellPhone { get; set; }
        public string OwnerUserName { get; set; }
        public string OwnerNationalCode { get; set; }
        public System.Nullable<bool> IsDeleted { get; set; }
        public System.Nullable<System.DateTime> CreatedDate { get; set; }
        public System.Nullable<bool> DocConfirmedByService { get; set; }
        public string RequestByUser { get; set; }
        public string SymfaStatusTitle { get; set; }
        public string GPS_IMEI { get; set; }
        public string GPS_MobileNumber { get; set; }
        public System.Nullable<System.DateTime> SymfaInqueryDate { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public string MISPlate { get; set; }
        public string LicenseStatusTitle { get; set; }
        public string CarCategoryTitle { get; set; }
        public System.Nullable<int> CompanyVehicleId { get; set; }
        /// <summary>
        /// The acceptance, rejection and two deletion dates are independent nullables, and the
        /// class does not stop more than one from being set at once.
        /// </summary>
        public System.Nullable<System.DateTime> AcceptedDate { get; set; }
        public System.Nullable<System.DateTime> RejectedDate { get; set; }
        public System.Nullable<System.DateTime> DeletedByHolderDate { get; set; }
        public System.Nullable<System.DateTime> DeletedByNavyDate { get; set; }
        public System.Nullable<bool> IsValid { get; set; }
        /// <summary>
        /// CompanyId is the only non-nullable member and reads 0 until assigned.
        /// </summary>
        public int CompanyId { get; set; }
        public System.Nullable<System.Guid> CompanyGUID { get; set; }
        public string CompanyName { get; set; }
        public string UserName { get; set; }
        public string PersianRegDate { get; set; }
        public string PersianCompanyLastChangeDate { get; set; }
        public string RegNo { get; set; }
        public string NationalId { get; set; }
        public string CompanyState { get; set; }
        public string EconomicCode { get; set; }
        public System.Nullable<System.DateTime> ManagerBirthDate { get; set; }
        public string ManagerDocFrom { get; set; }
        public string ManagerNationalCode { get; set; }
        public string ManagerName { get; set; }
        public string PostalCode { get; set; }
        public string ManagerMobilePhone { get; set; }
        public string Phone { get; set; }
        public string ManagerFatherName { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string BrandName { get; set; }
        public System.Nullable<int> CompanyActivityTypeId { get; set; }
        public System.Nullable<int> VehicleCapacity { get; set; }
        public System.Nullable<int> CompanyGradeId { get; set; }
        public System.Nullable<int> CompanyLicenseStatusId { get; set; }
        public string CompanyLicenseStatusTitle { get; set; }
        public string StyleTip { get; set; }
        public System.Nullable<int> AxelNo { get; set; }
        public System.Nullable<int> WheelNo { get; set; }
        /// <summary>
        /// Capacity is free text while CapacityKg is an integer, and neither is derived from the
        /// other here.
        /// </summary>
        public string Capacity { get; set; }
        public System.Nullable<int> CapacityKg { get; set; }
        public string EnginNo { get; set; }
        public string ChassisNo { get; set; }
        public System.Nullable<int> CylinderNo { get; set; }
        public string IssuePlace { get; set; }
        /// <summary>
        /// InstallDate is a string, unlike the DateTime members, so no date parsing happens on it.
        /// </summary>
        public string InstallDate { get; set; }
        public System.Nullable<int> RegYear { get; set; }
        public System.Nullable<int> RegMonth { get; set; }
        public System.Nullable<int> RegDay { get; set; }
        /// <summary>
        /// DevDescribe is a separate string from DevDesc below, which sits next to DevCode.
        /// </summary>
        public string DevDescribe { get; set; }
        public System.Nullable<int> InternalCode { get; set; }
        public System.Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        /// <summary>
        /// Each lookup id here has a matching title member elsewhere in the class, such as
        /// FuelTypeId with FuelTypeTitle, and nothing keeps an id and its title in step.
        /// </summary>
        public System.Nullable<int> CarCategoryId { get; set; }
        public System.Nullable<System.DateTime> SymfaIssueDate { get; set; }
        public System.Nullable<int> CarUsageId { get; set; }
        public System.Nullable<int> FuelTypeId { get; set; }
        public System.Nullable<int> VehicleTypeId { get; set; }
        public string FuelTypeTitle { get; set; }
        public string VehicleTypeTitle { get; set; }
        public System.Nullable<bool> HasSipaad { get; set; }
        public string CarUsageTitle { get; set; }
    }
}
