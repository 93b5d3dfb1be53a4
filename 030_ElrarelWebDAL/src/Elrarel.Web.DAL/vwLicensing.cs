/*
 * Holds one licensing record as a flat set of settable properties with no logic of its own. It
 * pairs numeric keys such as FleetTypeId or CarUsageId with matching title strings, so one object
 * carries both the key and its display text. LicensingId is the only non-nullable property. Every
 * other number, date, GUID and flag is nullable or a string, so null marks a missing value rather
 * than zero or false. Nothing in the class checks that an Id and its title agree.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwLicensing
    {
        /// <summary>
        /// The title strings here and the Id properties further down are independent. Setting
        /// FleetTypeId to 3, for example, leaves FleetTypeTitle exactly as it was.
        /// </summary>
        public string FleetTypeTitle { get; set; }
        public string CarUsageTitle { get; set; }
        public string CarCategoryTitle { get; set; }
        public string OwnerShipTitle { get; set; }
        public string EducationDegreeTitle { get; set; }
        public string SacrificialTitle { get; set; }
        public string PhysicalConditionTitle { get; set; }
        public string MilitaryServiceTitle { get; set; }
        public string FuelTypeTitle { get; set; }
        public string LicenseTypeTitle { get; set; }
        public string UtcmsServiceTypeTitle { get; set; }
        /// <summary>
        /// This is a plain int, so a new instance reads 0 here until it is assigned. The type
        /// cannot tell "never set" apart from a real value of 0.
        /// </summary>
        public int LicensingId { get; set; }
        public Nullable<System.Guid> LicensingGUID { get; set; }
        public Nullable<int> LicenseStatusId { get; set; }
        public string Vin { get; set; }
        /// <summary>
        /// PlateNo is numeric while MISPlate further down is text. The class keeps both and derives
        /// neither from the other.
        /// </summary>
        public Nullable<int> PlateNo { get; set; }
        public Nullable<int> VehicleId { get; set; }
        public string Capacity { get; set; }
        public string EngineNumber { get; set; }
        public string ChassisNumber { get; set; }
        public string InsuranceNumber { get; set; }
        /// <summary>
        /// InsuranceDate, TechnicalDiagnosisCardDate and BirthDate are strings, not DateTime. Their
        /// format is whatever was stored, and comparing them orders them character by character
        /// rather than by time.
        /// </summary>
        public string InsuranceDate { get; set; }
        public string TechnicalDiagnosisCardNumber { get; set; }
        public string TechnicalDiagnosisCardDate { get; set; }
        public string LicenseNumber { get; set; }
        /// <summary>
        /// Unlike the string dates above, LicenseDate is a DateTime?, so null means no date and
        /// comparisons follow time order.
        /// </summary>
        public Nullable<System.DateTime> LicenseDate { get; set; }
        public Nullable<int> CarHashAICard { get; set; }
        public Nullable<int> FleetTypeId { get; set; }
        public Nullable<int> CarUsageId { get; set; }
        public Nullable<int> CarCategoryId { get; set; }
        public Nullable<int> OwnerShipTypeId { get; set; }
        public string NationalCode { get; set; }
        public string CityBirth { get; set; }
        public string BirthDate { get; set; }
        public Nullable<int> EducationDegreeId { get; set; }
        public Nullable<int> SacrificialStatusId { get; set; }
        public Nullable<int> PhysicalConditionId { get; set; }
        public Nullable<int> MilitaryServiceStatusId { get; set; }
        public string OrganizationName { get; set; }
        public string NationalId { get; set; }
        public string PhoneNumber { get; set; }
        public string MobileNumber { get; set; }
        public string Email { get; set; }
        public Nullable<int> BirthCityId { get; set; }
        public Nullable<int> BirthStateId { get; set; }
        public Nullable<System.DateTime> RequestDate { get; set; }
        public string RequestByUser { get; set; }
        public string AccountNationalCode { get; set; }
        public string AccountCardNumber { get; set; }
        public string AccountShebaNo { get; set; }
        /// <summary>
        /// AccountIsOwner is a nullable int rather than a bool, so it accepts any integer and is
        /// not limited to two states.
        /// </summary>
        public Nullable<int> AccountIsOwner { get; set; }
        public string AccountDocRegNum { get; set; }
        /// <summary>
        /// RegYear, RegMonth and RegDay are three separate nullable ints. They are not computed
        /// from RequestDate or any other DateTime here, so each one can be null or set
        /// independently.
        /// </summary>
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public string UTCMSResult { get; set; }
        public Nullable<int> UTCMSResultCode { get; set; }
        public Nullable<int> InsuranceCompanyId { get; set; }
        public string PostalCode { get; set; }
        public Nullable<System.DateTime> ExpireDateRequestByUser { get; set; }
        public Nullable<System.DateTime> ExpireDateConfirm { get; set; }
        public Nullable<int> VehicleTypeId { get; set; }
        public Nullable<int> CarTypeId { get; set; }
        public Nullable<System.DateTime> AccountOwnerBirthDate { get; set; }
        public Nullable<int> FuelTypeId { get; set; }
        public Nullable<System.DateTime> UTCMSExpireDate { get; set; }
        public Nullable<int> InternalCode { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<int> LicenseTypeId { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        /// <summary>
        /// IsNewLicense, IsPaid and the other Nullable&lt;bool&gt; flags have three states. A test
        /// such as IsPaid == true treats null like false, while IsPaid.Value throws
        /// InvalidOperationException when the flag is null.
        /// </summary>
        public Nullable<bool> IsNewLicense { get; set; }
        public Nullable<bool> IsPaid { get; set; }
        public Nullable<int> UTCMSServiceTypeId { get; set; }
        public string UTCMSTrackingCode { get; set; }
        public Nullable<int> UTCMSLicenseId { get; set; }
        public string LastRejectedDesc { get; set; }
        public Nullable<System.Guid> VehicleGUID { get; set; }
        /// <summary>
        /// This property is named System. Type references such as System.Guid still resolve to the
        /// namespace, because type-name lookup ignores properties. Inside any method body added to
        /// this class, however, an expression like System.X binds to this string property, so
        /// namespace access there needs global::System.
        /// </summary>
        public string System { get; set; }
        public string Color { get; set; }
        public Nullable<int> Model { get; set; }
        public string OwnerName { get; set; }
        public string OwnerCellPhone { get; set; }
        public string OwnerUserName { get; set; }
        public string OwnerNationalCode { get; set; }
        /// <summary>
        /// IsDeleted is only a stored value. The class neither filters on it nor hides other data
        /// when it is true.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<bool> DocConfirmedByService { get; set; }
        public Nullable<bool> IsConfirmedByOperator { get; set; }
        public string MISPlate { get; set; }
        public string LicenseStatusTitle { get; set; }
        public Nullable<System.DateTime> UTCMSLastUpdate { get; set; }
        public Nullable<System.DateTime> LastAcceptedDate { get; set; }
        public string LastAcceptedByUser { get; set; }
        public string LastRejectedBy { get; set; }
        public Nullable<System.DateTime> LastRejectedDate { get; set; }
        public Nullable<int> LicensePeriodId { get; set; }
        public Nullable<System.DateTime> UtcmsCreateDate { get; set; }
        public Nullable<System.DateTime> ElrarelCreateDate { get; set; }
        public Nullable<System.DateTime> UtcmsAcceptDate { get; set; }
        public Nullable<bool> HasSipaad { get; set; }
        public string StyleTip { get; set; }
        /// <summary>
        /// AxelNo, WheelNo and CylinderNo are nullable, so null (unknown) and 0 are distinct
        /// values.
        /// </summary>
        public Nullable<int> AxelNo { get; set; }
        public Nullable<int> WheelNo { get; set; }
        public Nullable<int> CylinderNo { get; set; }
        public string SymfaStatusTitle { get; set; }
        public string GPS_IMEI { get; set; }
        public string GPS_MobileNumber { get; set; }
        /// <summary>
        /// SymfaInqueryDate and SymfaIssueDate are independent nullable dates, and nothing here
        /// orders one before the other.
        /// </summary>
        public Nullable<System.DateTime> SymfaInqueryDate { get; set; }
        public Nullable<System.DateTime> SymfaIssueDate { get; set; }
        public string VehicleFriendlyUsageName { get; set; }
        /// <summary>
        /// VehicleFriendlyUsageId and VehicleFriendlyUsageName are set separately, like the other
        /// Id and title pairs.
        /// </summary>
        public Nullable<int> VehicleFriendlyUsageId { get; set; }
    }
}
