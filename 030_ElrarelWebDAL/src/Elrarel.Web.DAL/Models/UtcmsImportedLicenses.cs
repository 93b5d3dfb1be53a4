/*
 * Holds a full imported vehicle license. Most coded attributes appear as an id plus its title
 * string, next to dates, owner data, two images as byte arrays, independent number fields, a VIN
 * and local link ids, all without logic.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class UtcmsImportedLicenses
    {
        public long Id { get; set; }
        public Nullable<int> UtcmsLicenseId { get; set; }
        public Nullable<int> ActivationStatus { get; set; }
        /// <summary>
        /// Each id and title pair, such as ActivationStatus and ActivationStatusTitle, is stored
        /// side by side, and changing one does not update the other.
        /// </summary>
        public string ActivationStatusTitle { get; set; }
        public Nullable<int> CancelReasonId { get; set; }
        public string CancelReasonTitle { get; set; }
        public Nullable<int> CarCategoryId { get; set; }
        public string CarCategoryTitle { get; set; }
        public string CompanyNationalCode { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public string DriverDescription { get; set; }
        public string ExpertDescription { get; set; }
        public Nullable<System.DateTime> ExpireDate { get; set; }
        public string FleetOwner { get; set; }
        public Nullable<int> FleetOwnershipTypeId { get; set; }
        public string FleetOwnershipTypeTitle { get; set; }
        public Nullable<int> FleetTypeId { get; set; }
        public string FleetTypeTitle { get; set; }
        public Nullable<int> FuelTypeId { get; set; }
        public string FuelTypeTitle { get; set; }
        /// <summary>
        /// LicenseImage and ModifyLicenseImage are arrays held by reference. Assigning one to
        /// another instance shares the same array, so element changes show in both.
        /// </summary>
        public byte[] LicenseImage { get; set; }
        public Nullable<int> LicenseImageTypeId { get; set; }
        public string LicenseNumber { get; set; }
        public byte[] ModifyLicenseImage { get; set; }
        public Nullable<int> ModifyLicenseImageType { get; set; }
        /// <summary>
        /// MunicipalityId is a string here but an int in UtcmsImportedDriverLicenses, so matching
        /// the two needs a conversion.
        /// </summary>
        public string MunicipalityId { get; set; }
        public string MunicipalityTitle { get; set; }
        public string NationalCode { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<int> Status { get; set; }
        public string StatusTitle { get; set; }
        public Nullable<decimal> TrackingCode { get; set; }
        public Nullable<int> UsageTypeId { get; set; }
        public string UsageTypeTitle { get; set; }
        /// <summary>
        /// The RQS fields sit beside PlateNo and VIN as independent values, and this class derives
        /// none of them from the others.
        /// </summary>
        public string RQSCharacterNo { get; set; }
        public Nullable<int> RQSFreeZoneCode { get; set; }
        public Nullable<int> RQSFreeZoneNo { get; set; }
        public Nullable<int> RQSFreeZoneTwoDigit { get; set; }
        public Nullable<int> RQSFirstTwoNo { get; set; }
        public Nullable<int> RQSIRTwoNo { get; set; }
        public Nullable<int> RQSSecondThreeNo { get; set; }
        public Nullable<int> RQSFilterNo { get; set; }
        public Nullable<System.DateTime> InsertDate { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public string VIN { get; set; }
        public string LicenseUsageTypeList { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<int> VehicleId { get; set; }
        public Nullable<int> LicensingId { get; set; }
        public Nullable<long> CartableId { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
