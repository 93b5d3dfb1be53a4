/*
 * Flat record with no behaviour of its own that gathers a vehicle request's fields together with
 * the titles that describe them. Most coded values come as a nullable number beside a separate
 * text field, and many dates and images likewise sit beside a string twin. Nothing in the class
 * ties a pair together, so whoever fills the object must set both halves. Several list-like values
 * are held as raw JSON text rather than typed collections, so callers parse them themselves.
 */
using System;
namespace Elrarel.Web.DAL
{
    
    
public class CartableVehiclesFullDetails {
    
    /// <summary>
    /// Non-nullable, unlike most members here, so a new instance reads 0 until a key is assigned
    /// and 0 cannot be told apart from "not set".
    /// </summary>
    public long Id {get; set;}    
    
    public string ActivationStatusTitle {get; set;}    
    
    /// <summary>
    /// Null means no status was supplied, which is distinct from 0. Read it with HasValue or
    /// GetValueOrDefault, because casting a null Nullable&lt;int&gt; to int throws
    /// InvalidOperationException.
    /// </summary>
    public Nullable<int> ActivationStatus {get; set;}    
    
    public string BirthCityTitle {get; set;}    
    
    public string BirthProvinceTitle {get; set;}    
    
    /// <summary>
    /// Coded value kept next to CarCategoryTitle with no lookup between them, so setting 3 here
    /// leaves the title unchanged until it is written too.
    /// </summary>
    public Nullable<int> RqsCarCategory {get; set;}    
    
    public string CarCategoryTitle {get; set;}    
    
    public Nullable<int> CardBackImageId {get; set;}    
    
    /// <summary>
    /// String twin of CardBackImageId with no conversion in the class. Setting CardBackImageId to
    /// 42 leaves this null until it is assigned as well.
    /// </summary>
    public string CardBackImageIdStr {get; set;}    
    
    public Nullable<int> CardImageId {get; set;}    
    
    public string CardImageIdStr {get; set;}    
    
    public Nullable<int> RqsCarFuelType {get; set;}    
    
    public string CarFuelTypeTitle {get; set;}    
    
    public Nullable<int> CarTypeId {get; set;}    
    
    public string CarTypeTitle {get; set;}    
    
    public Nullable<int> RqsCarUsage {get; set;}    
    
    public string CarUsageTitle {get; set;}    
    
    public Nullable<int> CancelReasonId {get; set;}    
    
    public string CancelReasonTitle {get; set;}    
    
    public string CeoName {get; set;}    
    
    public string CeoRank {get; set;}    
    
    public string CompanyNationalCode {get; set;}    
    
    /// <summary>
    /// Kept apart from CreationDateStr with no link between them, so changing one does not update
    /// the other and the two can disagree.
    /// </summary>
    public Nullable<System.DateTime> CreationDate {get; set;}    
    
    public string CreationDateStr {get; set;}    
    
    public string DegreeOfEducationTitle {get; set;}    
    
    public string DrnVCodeByt {get; set;}    
    
    public string DriverDescription {get; set;}    
    
    public string ExpertDescription {get; set;}    
    
    public Nullable<System.DateTime> ExpireDate {get; set;}    
    
    public string ExpireDateStr {get; set;}    
    
    public string FleetOwner {get; set;}    
    
    public Nullable<int> FleetOwnershipTypeId {get; set;}    
    
    public string FleetOwnershipTypeTitle {get; set;}    
    
    public Nullable<int> FleetTypeId {get; set;}    
    
    public string FleetTypeTitle {get; set;}    
    
    public string FreeZoneCarTag {get; set;}    
    
    public Nullable<int> FreeZoneId {get; set;}    
    
    public string FreeZoneTwoDigit {get; set;}    
    
    /// <summary>
    /// One of two forms of the device flag, the other being the int HasActiveSipaadDeviceBit. Each
    /// is set on its own, so they can disagree.
    /// </summary>
    public string HasActiveSipaadDevice {get; set;}    
    
    /// <summary>
    /// Nullable&lt;bool&gt; has three states. A test such as HasContractMunicipality == true is
    /// false for both false and null, so null rows fall out of such filters.
    /// </summary>
    public Nullable<bool> HasContractMunicipality {get; set;}    
    
    public string HealthStatusTitle {get; set;}    
    
    public Nullable<int> ImageId {get; set;}    
    
    public string ImageIdStr {get; set;}    
    
    public Nullable<bool> Insurance {get; set;}    
    
    public string InsuranceFullname {get; set;}    
    
    public string InsuranceNationalCode {get; set;}    
    
    public string InsuranceTypeTitle {get; set;}    
    
    public Nullable<bool> IsChangedRecentlyNameFamily {get; set;}    
    
    public string LastConfirmExpertName {get; set;}    
    
    public Nullable<System.DateTime> LastModifyDate {get; set;}    
    
    public string LastModifyDateStr {get; set;}    
    
    public Nullable<int> LicenseId {get; set;}    
    
    public string LicenseNumber {get; set;}    
    
    public string MinicipalityTitle {get; set;}    
    
    public string ModChassieNum {get; set;}    
    
    public string ModEnginenum {get; set;}    
    
    public Nullable<System.DateTime> ModifyDate {get; set;}    
    
    public Nullable<int> ModifyLicenseId {get; set;}    
    
    public Nullable<int> ModifyLicenseImageId {get; set;}    
    
    public string ModifyLicenseImageIdStr {get; set;}    
    
    /// <summary>
    /// Held as a number, so leading zeros cannot survive: a value written 0123 is stored as 123,
    /// and any display form needs padding by the caller.
    /// </summary>
    public Nullable<long> MobileNumber {get; set;}    
    
    public Nullable<int> MunicipalityId {get; set;}    
    
    public string NewCardNumber {get; set;}    
    
    public Nullable<System.DateTime> NewIssueDate {get; set;}    
    
    public Nullable<int> NcarTag {get; set;}    
    
    public string Pin {get; set;}    
    
    public Nullable<int> PinBlackListId {get; set;}    
    
    public Nullable<int> PinId {get; set;}    
    
    public string ProvinceTitle {get; set;}    
    
    public Nullable<System.DateTime> RegisterDate {get; set;}    
    
    public string RegisterDateStr {get; set;}    
    
    public Nullable<int> RequestForceReasonId {get; set;}    
    
    public Nullable<int> RequestLicenseId {get; set;}    
    
    public Nullable<int> RqsRequestType {get; set;}    
    
    public string RequestTypeTitle {get; set;}    
    
    public Nullable<int> RqsBirthCityId {get; set;}    
    
    public Nullable<System.DateTime> RqsBirthDay {get; set;}    
    
    public string RqsBirthDayStr {get; set;}    
    
    public Nullable<int> RqsBirthProvinceId {get; set;}    
    
    public Nullable<int> RqsCapacityUnitId {get; set;}    
    
    public string RqsCapacityUnitTitle {get; set;}    
    
    public Nullable<int> RqsCardBackImg {get; set;}    
    
    public string RqsCardBackImgStr {get; set;}    
    
    public Nullable<int> RqsCarCardBackImg {get; set;}    
    
    public string RqsCarCardBackImgStr {get; set;}    
    
    public Nullable<int> RqsCarCardImg {get; set;}    
    
    public string RqsCarCardImgStr {get; set;}    
    
    public string RqsCarCapacity {get; set;}    
    
    public string RqsCarChassisNo {get; set;}    
    
    public string RqsCarColor {get; set;}    
    
    public Nullable<int> RqsCarCommitmentGpsimg {get; set;}    
    
    public string RqsCarCommitmentGpsimgStr {get; set;}    
    
    public string RqsCarFuelPan {get; set;}    
    
    public Nullable<int> RqsCarGoodWorkDoneImg {get; set;}    
    
    public string RqsCarGoodWorkDoneImgStr {get; set;}    
    
    public Nullable<bool> RqsCarHasAicard {get; set;}    
    
    public Nullable<bool> RqsCarHasGps {get; set;}    
    
    public Nullable<int> RqsCarInsuranceImg {get; set;}    
    
    public string RqsCarInsuranceImgStr {get; set;}    
    
    public string RqsCarInsuranceNo {get; set;}    
    
    public Nullable<System.DateTime> RqsCarInsuranceDate {get; set;}    
    
    public string RqsCarInsuranceDateStr {get; set;}    
    
    public string RqsCarMotorNo {get; set;}    
    
    public Nullable<bool> RqsCarOwnershipIsDriver {get; set;}    
    
    public Nullable<int> RqsCarProductDateType {get; set;}    
    
    public Nullable<int> RqsCarProductDateYear {get; set;}    
    
    public string RqsCarSystem {get; set;}    
    
    public Nullable<int> RqsCarTechnicalDiagnosisImg {get; set;}    
    
    public string RqsCarTechnicalDiagnosisImgStr {get; set;}    
    
    public string RqsCarTechnicalDiagnosisNo {get; set;}    
    
    public Nullable<System.DateTime> RqsCarTechnicalDiagnosisDate {get; set;}    
    
    public string RqsCarTechnicalDiagnosisDateStr {get; set;}    
    
    public string RqsCarTip {get; set;}    
    
    public string RqsCarType {get; set;}    
    
    public Nullable<int> RqsCharacterNo {get; set;}    
    
    public string RqsCompanyName {get; set;}    
    
    public Nullable<System.DateTime> RqsCreationDate {get; set;}    
    
    public string RqsCreationDateStr {get; set;}    
    
    public Nullable<int> RqsDegreeOfEducation {get; set;}    
    
    public Nullable<System.DateTime> RqsDepositDate {get; set;}    
    
    public string RqsDepositDateStr {get; set;}    
    
    /// <summary>
    /// Nullable&lt;int&gt; caps at 2,147,483,647, so larger amounts cannot be held, and arithmetic
    /// past that limit wraps in an unchecked context.
    /// </summary>
    public Nullable<int> RqsDepositPrice {get; set;}    
    
    public string RqsDepositTrackingCode {get; set;}    
    
    public Nullable<int> RqsDriverFleetTypeId {get; set;}    
    
    public string RqsDriverFleetTypeTitle {get; set;}    
    
    public Nullable<System.DateTime> RqsEstablishedDateOfCompany {get; set;}    
    
    public string RqsEstablishedDateOfCompanyStr {get; set;}    
    
    public string RqsFatherName {get; set;}    
    
    /// <summary>
    /// Numeric part held as an int, so leading zeros drop: 05 is stored as 5 and must be padded
    /// back when the parts are joined. RqsCharacterNo, RqsSecondThreeNo and RqsIrtwoNo behave the
    /// same way.
    /// </summary>
    public Nullable<int> RqsFirstTwoNo {get; set;}    
    
    public string RqsFreeZoneCode {get; set;}    
    
    public string RqsFreeZoneNo {get; set;}    
    
    public Nullable<int> RqsGender {get; set;}    
    
    public Nullable<int> RqsGreenDoc {get; set;}    
    
    public string RqsGreenDocStr {get; set;}    
    
    public Nullable<bool> RqsHaveEpayment {get; set;}    
    
    public Nullable<bool> RqsHaveFireExtinguisher {get; set;}    
    
    public Nullable<bool> RqsHaveTaxiLogo {get; set;}    
    
    public Nullable<int> RqsHealthStatus {get; set;}    
    
    public string RqsIdentityNo {get; set;}    
    
    public Nullable<int> RqsInsuranceCode {get; set;}    
    
    public Nullable<int> RqsInsuranceType {get; set;}    
    
    public Nullable<int> RqsIrtwoNo {get; set;}    
    
    public Nullable<int> RqsIssueDepositFileId {get; set;}    
    
    public string RqsIssueDepositFileIdStr {get; set;}    
    
    public Nullable<System.DateTime> RqsLastConfirmDate {get; set;}    
    
    public Nullable<int> RqsLastConfirmExpertId {get; set;}    
    
    public Nullable<System.DateTime> RqsLastEditDate {get; set;}    
    
    public Nullable<int> RqsLastEditExpertId {get; set;}    
    
    public Nullable<int> RqsLastEditLicenseExpertId {get; set;}    
    
    public Nullable<System.DateTime> RqsLastEditLicenseDate {get; set;}    
    
    public string RqsLastName {get; set;}    
    
    public Nullable<int> RqsLicenseExpiredPeriodId {get; set;}    
    
    public Nullable<int> RqsLicenseExtendPeroidId {get; set;}    
    
    public Nullable<System.DateTime> RqsLicenseIssueDate {get; set;}    
    
    public Nullable<int> RqsLicenseIssueExpertId {get; set;}    
    
    public string RqsLicenseIssueDateStr {get; set;}    
    
    public Nullable<System.DateTime> RqsLicenseStartDate {get; set;}    
    
    public string RqsLicenseStartDateStr {get; set;}    
    
    public string RqsMainDriverNationalCode {get; set;}    
    
    public Nullable<int> RqsMinicipalityId {get; set;}    
    
    public string RqsName {get; set;}    
    
    public string RqsNationalCode {get; set;}    
    
    public string RqsNationalCorporationCode {get; set;}    
    
    public string RqsOrganizationName {get; set;}    
    
    public Nullable<int> RqsPersonImage {get; set;}    
    
    public string RqsPersonImageStr {get; set;}    
    
    public string RqsPlaceAddressStr {get; set;}    
    
    public string RqsPlaceCityStr {get; set;}    
    
    public string RqsPlaceOfCompany {get; set;}    
    
    public string RqsPlaceOfIssue {get; set;}    
    
    public string RqsPlacePostalCode {get; set;}    
    
    public string RqsPlaceProvinceStr {get; set;}    
    
    public string RqsPlaceTownShipStr {get; set;}    
    
    public Nullable<int> RqsPrimissoryNoteImg {get; set;}    
    
    public string RqsPrimissoryNoteImgStr {get; set;}    
    
    public Nullable<int> RqsProvinceId {get; set;}    
    
    public Nullable<System.DateTime> RqsRegisterDateOfCompany {get; set;}    
    
    public string RqsRegisterDateOfCompanyStr {get; set;}    
    
    public Nullable<int> RqsRenovationObligation {get; set;}    
    
    public Nullable<int> RqsSacrificialStatus {get; set;}    
    
    public Nullable<int> RqsSecondThreeNo {get; set;}    
    
    public string RqsSecondSubDriverNationalCode {get; set;}    
    
    public Nullable<int> RqsSoldiershipStatusId {get; set;}    
    
    /// <summary>
    /// Same numeric storage as MobileNumber, so leading zeros are lost. Nullable&lt;long&gt; allows
    /// values up to 9,223,372,036,854,775,807.
    /// </summary>
    public Nullable<long> RqsTelNo {get; set;}    
    
    /// <summary>
    /// Null means no tracking code. As a long it drops any leading zeros a code may be written
    /// with.
    /// </summary>
    public Nullable<long> RqsTrackingCode {get; set;}    
    
    public string RqsVin {get; set;}    
    
    public string SacrificialStatusTitle {get; set;}    
    
    public string Shaba {get; set;}    
    
    public string SoldiershipStatusTitle {get; set;}    
    
    public Nullable<int> Status {get; set;}    
    
    public string StatusTitle {get; set;}    
    
    public Nullable<int> TypeOfGetFuelId {get; set;}    
    
    public string TypeOfGetFuelTitle {get; set;}    
    
    public Nullable<int> VehicleTypeId {get; set;}    
    
    public string VehicleTypeTitle {get; set;}    
    
    /// <summary>
    /// Plain string with no behaviour in this class, as in the other classes of this namespace.
    /// </summary>
    public string CodeMapper {get; set;}    
    
    public Nullable<System.DateTime> ElrarelCreatedDate {get; set;}    
    
    /// <summary>
    /// Raw text with no parsing here; any shape it has is set by whoever writes it.
    /// </summary>
    public string JsonResult {get; set;}    
    
    public Nullable<int> PlateNo {get; set;}    
    
    public Nullable<bool> IsRequest {get; set;}    
    
    /// <summary>
    /// List held as JSON text instead of a typed collection. Readers must deserialize it and handle
    /// null or empty strings themselves. DriversListJson and LicenseUsageTypeTitleListJson follow
    /// the same pattern.
    /// </summary>
    public string ActivityCenterListJson {get; set;}    
    
    public string DriversListJson {get; set;}    
    
    public string LicenseUsageTypeTitleListJson {get; set;}    
    
    /// <summary>
    /// Non-nullable, so a missing value reads as 0 rather than null, unlike the string
    /// HasActiveSipaadDevice. A 0 here cannot tell "not set" from a real zero.
    /// </summary>
    public int HasActiveSipaadDeviceBit {get; set;}    
}

}
