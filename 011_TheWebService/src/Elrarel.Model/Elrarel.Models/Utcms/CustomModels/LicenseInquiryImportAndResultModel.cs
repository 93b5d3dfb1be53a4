/*
 * Carries one license-inquiry import request and its outcome in a single object. It holds
 * identifiers for the person, vehicle, license and driver, the requesting user names, and flags
 * that steer the import. It also holds an optional date range and the nested LicenseInquiryResult
 * from the inquiry.
 */
namespace Elrarel.Utcms.Models
{
    using System.Collections.Generic;

    public class LicenseInquiryImportAndResultModel
    {
        public string CodeMapper { get; set; }
        public string TrackingCode { get; set; }
        public string NationalCode { get; set; }
        public string NationalId { get; set; }
        public string State { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// Each entry's PlateNo is a string, unlike the int PlateNo on this class, so plate values
        /// need converting when moved between the two.
        /// </summary>
        public List<VehicleInfoResultModel> VehicleDrivers { get; set; }
        public bool IsNewLicense { get; set; }
        public string UserName { get; set; }
        public int UserId { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public string RequestedByUserName { get; set; }
        public int PlateNo { get; set; }
        public string Vin { get; set; }
        public int FleetOwnershipTypeId { get; set; }
        public int LicensingId { get; set; }
        public int DriverLicenseId { get; set; }
        public int DriverId { get; set; }
        public int UsageCategoryId { get; set; }
        public int CarUsageId { get; set; }
        public bool IsSuccessFul { get; set; }
        public string FleetOwnershipType { get; set; }
        public string CarCategory { get; set; }
        public string FleetTypeTitle { get; set; }
        public string NavyControlTitle { get; set; }
        public bool ValidateData { get; set; }
        public bool ImportRejectedRequest { get; set; }
        public bool IsImportByService { get; set; }
        public int JobId { get; set; }
        public int LicenseStatusId { get; set; }
        /// <summary>
        /// LicenseInquiryResult is declared in OGARespnseStatusModel.cs. This property stays null
        /// until something assigns it, so readers must check it first.
        /// </summary>
        public LicenseInquiryResult UtcmsInquiryResult { get; set; }
        /// <summary>
        /// Both ends are nullable, so an unset bound is null and distinct from any real date. The
        /// int and bool fields here instead default to 0 and false.
        /// </summary>
        public System.DateTime? DateFrom { get; set; }
        public System.DateTime? DateTo { get; set; }
    }
    public class VehicleInfoResultModel
    {
        public string PlateNo { get; set; }
        public string MisPlate { get; set; }
        public string VType { get; set; }
    }
}
