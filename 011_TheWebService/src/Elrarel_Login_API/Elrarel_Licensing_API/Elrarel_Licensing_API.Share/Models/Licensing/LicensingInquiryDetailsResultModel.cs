/*
 * Flattens one licensing inquiry result into a single row: lookup titles for fleet, usage,
 * category, ownership, fuel, license and service types, followed by the licensing, vehicle,
 * insurance, owner and UTCMS license details. Every field is a string or nullable except
 * LicensingId, so any absent value comes back as null.
 */
using System;

namespace Elrarel.Web.Controllers.Model
{
    public class LicensingInquiryDetailsResultModel
    {
        public string FleetTypeTitle { get; set; }
        public string CarUsageTitle { get; set; }
        public string CarCategoryTitle { get; set; }
        public string OwnerShipTitle { get; set; }
        public string FuelTypeTitle { get; set; }
        public string LicenseTypeTitle { get; set; }
        public string UtcmsServiceTypeTitle { get; set; }
        /// <summary>
        /// LicensingId is the only field that can't be null; when it is never set, it reads 0.
        /// </summary>
        public int LicensingId { get; set; }
        public Guid? LicensingGUID { get; set; }
        public int? LicenseStatusId { get; set; }
        public string Vin { get; set; }
        /// <summary>
        /// PlateNo is numeric while MISPlate below is text; both are plain auto-properties, so
        /// neither is derived from the other.
        /// </summary>
        public int? PlateNo { get; set; }
        public int? VehicleId { get; set; }
        public string Capacity { get; set; }
        public string EngineNumber { get; set; }
        public string ChassisNumber { get; set; }
        public string InsuranceNumber { get; set; }
        /// <summary>
        /// Insurance and technical diagnosis dates are strings, unlike UTCMSExpireDate, so whatever
        /// format the producer writes is kept as-is and nothing here parses them.
        /// </summary>
        public string InsuranceDate { get; set; }
        public string TechnicalDiagnosisCardNumber { get; set; }
        public string TechnicalDiagnosisCardDate { get; set; }
        public string NationalCode { get; set; }
        public string BirthDate { get; set; }
        public string OrganizationName { get; set; }
        public string NationalId { get; set; }
        public string PhoneNumber { get; set; }
        public string MobileNumber { get; set; }
        /// <summary>
        /// The UTCMS fields keep their own license id, status id and status title, separate from
        /// LicenseStatusId and LicenseStatusTitle, so the two statuses can hold different values.
        /// </summary>
        public DateTime? UTCMSExpireDate { get; set; }
        public string UTCMSTrackingCode { get; set; }
        public string UTCMSIssuedBy { get; set; }
        public int? UTCMSLicenseId { get; set; }
        public int? UTCMSLicenseStatusId { get; set; }
        public string UTCMSLicenseStatusTitle { get; set; }
        public Guid? VehicleGUID { get; set; }
        public string style { get; set; }
        public string System { get; set; }
        public string Color { get; set; }
        public string Model { get; set; }
        public int? UsageId { get; set; }
        public string UsageName { get; set; }
        public string OwnerName { get; set; }
        public string OwnerCellPhone { get; set; }
        public string OwnerUserName { get; set; }
        public string OwnerNationalCode { get; set; }
        /// <summary>
        /// IsDeleted is nullable, so it has three states: true, false, or null when unknown.
        /// </summary>
        public bool? IsDeleted { get; set; }
        public string MISPlate { get; set; }
        public string LicenseStatusTitle { get; set; }
    }
}
