/*
 * Defines plain data-carrier classes for vehicle license requests, their drivers, insurance
 * package flags and a license status record. It also defines response wrappers that add an Obj or
 * ObjList payload to the shared UtcmsResponseModel base. The classes hold no logic: every member
 * is an auto-property, so values come only from whatever code builds or deserializes them. Two
 * detail classes carry largely the same fields, one named in camelCase and one in PascalCase, with
 * several members typed differently between them. The driver model is the element type of every
 * driver list declared here.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Elrarel.Models;
using Elrarel.Web.DAL;

namespace Elrarel.Utcms.CartableServices.Models
{
    /// <summary>
    /// Request and license details for one vehicle, with property names in camelCase except for the
    /// Str, flag and trailing members. Ints default to 0 and DateTime? to null, so 0 rather than
    /// null marks an unset id here.
    /// </summary>
    public class Cartable_VehicleLicenseDetailsModel
    {
        /// <summary>
        /// The initializer makes a model built without touching this flag report the package as
        /// inactive. Cartable_SymfaInsuranceDetailsModels declares the same pair without
        /// initializers and reaches false only through the bool default.
        /// </summary>
        public Boolean Simfa { get; set; } = false;//چک کردن فعال بودن پکیج سیمفا
        public Boolean Insurance { get; set; } = false;//چک کردن فعال بودن پکیج بیمه
        /// <summary>
        /// Most Str properties have a sibling of the same name without the suffix, typed int or
        /// DateTime?, for example RqsCarCardImgStr beside rqsCarCardImg. Nothing in the class fills
        /// the string from its sibling, so the code that builds the model must set both or they can
        /// disagree.
        /// </summary>
        public string RqsGreenDocStr { get; set; }
        public string RqsIssueDepositFileIdStr { get; set; }
        public string RqsCarCardBackImgStr { get; set; }
        public string RqsPrimissoryNoteImgStr { get; set; }
        public string RqsCarGoodWorkDoneImgStr { get; set; }
        public string RqsCarCommitmentGpsimgStr { get; set; }
        public string RqsCarTechnicalDiagnosisImgStr { get; set; }
        public string RqsCarInsuranceImgStr { get; set; }
        public string RqsCarCardImgStr { get; set; }
        public string RqsPersonImageStr { get; set; }
        public string LastModifyDateStr { get; set; }
        public string RqsDepositDateStr { get; set; }
        public string RqsLicenseExpiredDateStr { get; set; }
        public string RqsLicenseIssueDateStr { get; set; }
        public string RqsBirthDayStr { get; set; }
        public string RqsCreationDateStr { get; set; }
        /// <summary>
        /// These two Str properties have no unsuffixed sibling in this class.
        /// RqsRegisterDateOfCompany and RqsEstablishedDateOfCompany exist only in
        /// Cartable_VehicleLicenseRequestDetailsModel, and there they are typed object.
        /// </summary>
        public string RqsRegisterDateOfCompanyStr { get; set; }
        public string RqsCarTechnicalDiagnosisDateStr { get; set; }
        public string RqsCarInsuranceDateStr { get; set; }
        public string RqsEstablishedDateOfCompanyStr { get; set; }
        public string RqsLicenseStartDateStr { get; set; }
        /// <summary>
        /// Held as one string alongside the separate int fields rqsIrtwoNo through
        /// rqsSecondThreeNo. No member derives one from the others.
        /// </summary>
        public string PelakNumber { get; set; }

        public int requestLicenseId { get; set; }
        /// <summary>
        /// From here on most ids come paired with a Title string. Because both are independent
        /// fields, changing an id leaves its title untouched, and the code that fills the model
        /// must set the two together.
        /// </summary>
        public int rqsFleetTypeId { get; set; }
        public string fleetTypeTitle { get; set; }
        public int rqsDriverFleetTypeId { get; set; }
        public string rqsDriverFleetTypeTitle { get; set; }
        public int rqsProvinceId { get; set; }
        public string provinceTitle { get; set; }
        public int rqsMinicipalityId { get; set; }
        public string minicipalityTitle { get; set; }
        public int rqsFleetOwnershipType { get; set; }
        public string fleetOwnershipTypeTitle { get; set; }

        public string rqsNationalCode { get; set; }
        public string ceoName { get; set; }
        public string ceoRank { get; set; }
        /// <summary>
        /// Nullable, so a missing date stays null instead of DateTime.MinValue. The same field in
        /// the PascalCase class is also DateTime?, so it copies across without a cast.
        /// </summary>
        public DateTime? rqsLicenseExpiredDate { get; set; }
        public DateTime? rqsBirthDay { get; set; }
        public int rqsBirthProvinceId { get; set; }
        public string birthProvinceTitle { get; set; }
        public int rqsBirthCityId { get; set; }
        public string birthCityTitle { get; set; }
        public string rqsName { get; set; }
        public string rqsLastName { get; set; }
        public string rqsIdentityNo { get; set; }
        public string rqsPlaceOfIssue { get; set; }
        public string rqsFatherName { get; set; }
        public int rqsGender { get; set; }
        public string rqsPlacePostalCode { get; set; }

        public long rqsMobileNo { get; set; }
        public long rqsTelNo { get; set; }
        public int rqsDegreeOfEducation { get; set; }
        public string degreeOfEducationTitle { get; set; }
        public int rqsSacrificialStatus { get; set; }
        public string sacrificialStatusTitle { get; set; }
        public int rqsHealthStatus { get; set; }
        public string healthStatusTitle { get; set; }
        public int rqsSoldiershipStatusId { get; set; }
        public string soldiershipStatusTitle { get; set; }
        /// <summary>
        /// This int is the counterpart of RqsPersonImageStr above. The other image fields below
        /// pair with their Str siblings in the same way.
        /// </summary>
        public int rqsPersonImage { get; set; }

        public string rqsVin { get; set; }
        /// <summary>
        /// These four int parts default to 0 when unset, which cannot be told apart from a real
        /// zero. By contrast, PlateNo in the Sipaad status model is int? and can be null.
        /// </summary>
        public int rqsIrtwoNo { get; set; }
        public int rqsFirstTwoNo { get; set; }
        public int rqsCharacterNo { get; set; }
        public int rqsSecondThreeNo { get; set; }
        public int carTypeId { get; set; }
        public string carTypeTitle { get; set; }

        public int vehicleTypeId { get; set; }
        public string rqsCarType { get; set; }
        public string rqsCarSystem { get; set; }
        public string rqsCarTip { get; set; }
        public string rqsCarColor { get; set; }
        public int rqsCarProductDateType { get; set; }
        public int rqsCarProductDateYear { get; set; }
        public int rqsCarFuelType { get; set; }
        public string carFuelTypeTitle { get; set; }
        public string rqsCarCapacity { get; set; }
        public string rqsCarMotorNo { get; set; }
        public string rqsCarChassisNo { get; set; }
        /// <summary>
        /// Plain bools, so an absent value reads as false rather than unknown.
        /// </summary>
        public bool rqsCarHasGps { get; set; }
        public bool rqsHaveFireExtinguisher { get; set; }
        public bool rqsHaveTaxiLogo { get; set; }
        public bool rqsHaveEpayment { get; set; }
        public bool rqsCarHasAicard { get; set; }
        public int rqsCarCategory { get; set; }
        public string carCategoryTitle { get; set; }
        public int rqsCarUsage { get; set; }
        public string carUsageTitle { get; set; }
        public int rqsCarCardImg { get; set; }
        public int rqsCarCardBackImg { get; set; }
        public int rqsCarInsuranceImg { get; set; }
        public int rqsCarTechnicalDiagnosisImg { get; set; }
        public int rqsCarCommitmentGpsimg { get; set; }
        public int rqsCarGoodWorkDoneImg { get; set; }
        public string rqsCarTechnicalDiagnosisNo { get; set; }
        public DateTime? rqsCarTechnicalDiagnosisDate { get; set; }
        public string rqsCarInsuranceNo { get; set; }
        public DateTime? rqsCarInsuranceDate { get; set; }
        public int rqsStatus { get; set; }
        public string statusTitle { get; set; }
        public long? rqsTrackingCode { get; set; }
        public int rqsRequestType { get; set; }
        public string requestTypeTitle { get; set; }
        public DateTime? rqsCreationDate { get; set; }
        public int rqsWizardSteps { get; set; }
        public int rqsPrimissoryNoteImg { get; set; }
        /// <summary>
        /// This is DateTime? and the expert id below is int, while the PascalCase class types both
        /// RqsLastEditDate and RqsLastEditExpertId as object. Copying from that class therefore
        /// needs a runtime type check.
        /// </summary>
        public DateTime? rqsLastEditDate { get; set; }
        public int rqsLastEditExpertId { get; set; }
        public DateTime? rqsLastConfirmDate { get; set; }
        public int rqsLastConfirmExpertId { get; set; }
        public string lastConfirmExpertName { get; set; }
        public int rqsLastEditLicenseExpertId { get; set; }
        public DateTime? rqsLastEditLicenseDate { get; set; }
        public DateTime? rqsLicenseStartDate { get; set; }
        public int rqsLicenseExpiredPeriodId { get; set; }
        public int rqsLicenseExtendPeroidId { get; set; }
        /// <summary>
        /// Typed string here but object in Cartable_VehicleLicenseRequestDetailsModel. The same
        /// holds for the serial number and for the expired and extend period ids above, which are
        /// int here.
        /// </summary>
        public string rqsLicenseNumber { get; set; }
        public string rqsLicenseSerialNumber { get; set; }
        public DateTime? rqsLicenseIssueDate { get; set; }
        public int rqsLicenseIssueExpertId { get; set; }
        public int typeOfGetFuelId { get; set; }
        public string typeOfGetFuelTitle { get; set; }
        /// <summary>
        /// An int id that is separate from the string Pin further down. The class does not link the
        /// two.
        /// </summary>
        public int pinId { get; set; }
        public int ncarTag { get; set; }
        public int rqsRenovationObligation { get; set; }
        public int rqsInsuranceCode { get; set; }
        public int rqsInsuranceType { get; set; }
        public string insuranceTypeTitle { get; set; }

        public bool isChangedRecentlyNameFamily { get; set; }
        /// <summary>
        /// Typed int here, where 0 means unset, but object in the PascalCase class. A value read
        /// from there cannot be assigned here without a conversion.
        /// </summary>
        public int requestForceReasonId { get; set; }
        public string shaba { get; set; }
        public int rqsGreenDoc { get; set; }
        public bool hasContractMunicipality { get; set; }
        public int rqsIssueDepositFileId { get; set; }
        public DateTime? rqsDepositDate { get; set; }
        public int rqsDepositPrice { get; set; }
        public string rqsDepositTrackingCode { get; set; }
        /// <summary>
        /// Null until assigned, and its elements are untyped objects. Callers must null-check
        /// before iterating and must test each element's runtime type before use.
        /// </summary>
        public List<object> activityCenterList { get; set; }
        public int rqsCapacityUnitId { get; set; }
        public string rqsCapacityUnitTitle { get; set; }
        /// <summary>
        /// These two object properties share their names and types with
        /// Cartable_SymfaInsuranceDetailsModels. They can therefore be copied from that model
        /// directly, alongside the Simfa and Insurance flags.
        /// </summary>
        public object InsuranceNationalCode { get; set; }
        public object InsuranceFullname { get; set; }
        /// <summary>
        /// Null until assigned, and filled independently of the drivers ObjList carried by the
        /// response wrappers.
        /// </summary>
        public List<Cartable_VehicleDriversDetailsModel> DriversList { get; set; }
        public string ActivationStatusTitle { get; set; }
        /// <summary>
        /// This run of object-typed members puts no type on its values. In the PascalCase class
        /// NewIssueDate and LastModifyDate are DateTime?, so values moving between the two classes
        /// need a type check or cast.
        /// </summary>
        public object ModifyLicenseId { get; set; }
        public object CancelReasonId { get; set; }
        public object CancelReasonTitle { get; set; }
        public object NewCardNumber { get; set; }
        public object NewIssueDate { get; set; }
        public object LastModifyDate { get; set; }
        public object DriverDescription { get; set; }
        public string ExpertDescription { get; set; }
        public string Pin { get; set; }
        /// <summary>
        /// Typed string rather than bool, so callers test it by text comparison. The same holds in
        /// the PascalCase and Sipaad status models.
        /// </summary>
        public string HasActiveSipaadDevice { get; set; }
        public object PinBlackListId { get; set; }
    }

    /// <summary>
    /// Adds a list of driver rows to the fields inherited from UtcmsResponseModel. The list is null
    /// until assigned.
    /// </summary>
    public class Cartable_VehicleDriversResponseModel : Elrarel.Models.UTCMS.Cartable.UtcmsResponseModel
    {
        public List<Cartable_VehicleDriversDetailsModel> ObjList { get; set; }
    }

    /// <summary>
    /// One driver row, all text except ModifyDate. Status is a string here, whereas the Sipaad
    /// status model carries Status as an int with a separate StatusTitle.
    /// </summary>
    public class Cartable_VehicleDriversDetailsModel
    {
        /// <summary>
        /// A string beside the nullable ModifyDate below. Nothing keeps the two in step.
        /// </summary>
        public string ModifyDateStr { get; set; }
        public string Status { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string NationalCode { get; set; }
        public string DriverType { get; set; }
        public string DriverLicenceStatus { get; set; }
        public DateTime? ModifyDate { get; set; }
    }

    /// <summary>
    /// Carries both a single full-details object and a separate driver list. Because Obj also has
    /// its own DriversList, drivers can appear in two places that nothing synchronises.
    /// </summary>
    public class Cartable_VehicleLicenseRequestResponseModel : Elrarel.Models.UTCMS.Cartable.UtcmsResponseModel
    {
        public Cartable_VehicleLicenseFullDetailsModel Obj { get; set; }
        public List<Cartable_VehicleDriversDetailsModel> ObjList { get; set; }
    }

    /// <summary>
    /// PascalCase counterpart of Cartable_VehicleLicenseDetailsModel, with extra company, address,
    /// free-zone and driver-code members. Several shared fields differ in type: last-edit and
    /// license-number fields are object here, while NewIssueDate and LastModifyDate are DateTime?
    /// here.
    /// </summary>
    public class Cartable_VehicleLicenseRequestDetailsModel
    {
        /// <summary>
        /// Same default as in the camelCase class, so both detail models start with the package
        /// inactive.
        /// </summary>
        public Boolean Simfa { get; set; } = false;//چک کردن فعال بودن پکیج سیمفا
        public Boolean Insurance { get; set; } = false;//چک کردن فعال بودن پکیج بیمه
        public string RqsGreenDocStr { get; set; }
        public string RqsIssueDepositFileIdStr { get; set; }
        public string RqsCarCardBackImgStr { get; set; }
        public string RqsPrimissoryNoteImgStr { get; set; }
        public string RqsCarGoodWorkDoneImgStr { get; set; }
        public string RqsCarCommitmentGpsimgStr { get; set; }
        public string RqsCarTechnicalDiagnosisImgStr { get; set; }
        public string RqsCarInsuranceImgStr { get; set; }
        public string RqsCarCardImgStr { get; set; }
        public string RqsPersonImageStr { get; set; }
        public string LastModifyDateStr { get; set; }
        public string RqsDepositDateStr { get; set; }
        public string RqsLicenseExpiredDateStr { get; set; }
        public string RqsLicenseIssueDateStr { get; set; }
        public string RqsBirthDayStr { get; set; }
        public string RqsCreationDateStr { get; set; }
        public string RqsRegisterDateOfCompanyStr { get; set; }
        public string RqsCarTechnicalDiagnosisDateStr { get; set; }
        public string RqsCarInsuranceDateStr { get; set; }
        public string RqsEstablishedDateOfCompanyStr { get; set; }
        public string RqsLicenseStartDateStr { get; set; }
        public string PelakNumber { get; set; }

        public int RequestLicenseId { get; set; }
        public int RqsFleetTypeId { get; set; }
        public string FleetTypeTitle { get; set; }
        public int RqsDriverFleetTypeId { get; set; }
        public string RqsDriverFleetTypeTitle { get; set; }
        public int RqsProvinceId { get; set; }
        public string ProvinceTitle { get; set; }
        public int RqsMinicipalityId { get; set; }
        public string MinicipalityTitle { get; set; }
        public int RqsFleetOwnershipType { get; set; }
        public string FleetOwnershipTypeTitle { get; set; }
        public string RqsNationalCode { get; set; }
        /// <summary>
        /// The object-typed members here and below put no type on their values. Code reading them
        /// must check the runtime type, and an unset value is null.
        /// </summary>
        public object RqsNationalCorporationCode { get; set; }
        public object MunicipalityLogo { get; set; }
        public object CeoSignutureFile { get; set; }
        public object MunicipalitySignatureFile { get; set; }
        public string CeoName { get; set; }
        public string CeoRank { get; set; }
        public DateTime? RqsLicenseExpiredDate { get; set; }
        /// <summary>
        /// A nullable ModifyDate appears in this class but not in the camelCase one.
        /// </summary>
        public DateTime? ModifyDate { get; set; }
        public DateTime? RqsBirthDay { get; set; }
        public int RqsBirthProvinceId { get; set; }
        public string BirthProvinceTitle { get; set; }
        public int RqsBirthCityId { get; set; }
        public string BirthCityTitle { get; set; }
        public string RqsName { get; set; }
        public string RqsLastName { get; set; }
        public string RqsIdentityNo { get; set; }
        public string RqsPlaceOfIssue { get; set; }
        public string RqsFatherName { get; set; }
        public int RqsGender { get; set; }
        /// <summary>
        /// These company fields exist only in this class. The camelCase class keeps just the two
        /// Str forms of the company dates.
        /// </summary>
        public object RqsCompanyName { get; set; }
        public object RqsPlaceOfCompany { get; set; }
        public object RqsActiveStatusOfCompany { get; set; }
        public object RqsRegisterDateOfCompany { get; set; }
        public object RqsEstablishedDateOfCompany { get; set; }
        public object RqsOrganizationName { get; set; }
        public string RqsPlacePostalCode { get; set; }
        /// <summary>
        /// Place parts are held as untyped objects, while the postal code above is a string.
        /// </summary>
        public object RqsPlaceProvinceStr { get; set; }
        public object RqsPlaceTownShipStr { get; set; }
        public object RqsPlaceCityStr { get; set; }
        public object RqsPlaceAddressStr { get; set; }
        public long RqsMobileNo { get; set; }
        public long RqsTelNo { get; set; }
        public int RqsDegreeOfEducation { get; set; }
        public string DegreeOfEducationTitle { get; set; }
        public int RqsSacrificialStatus { get; set; }
        public string SacrificialStatusTitle { get; set; }
        public int RqsHealthStatus { get; set; }
        public string HealthStatusTitle { get; set; }
        public int RqsSoldiershipStatusId { get; set; }
        public string SoldiershipStatusTitle { get; set; }
        public object RqsEmail { get; set; }
        public int RqsPersonImage { get; set; }
        /// <summary>
        /// Free-zone fields appear only in this class and the Sipaad status model, typed object in
        /// both.
        /// </summary>
        public object FreeZoneTitle { get; set; }
        public object RqsFreeZoneCode { get; set; }
        public object RqsFreeZoneNo { get; set; }
        public string RqsVin { get; set; }
        public int RqsIrtwoNo { get; set; }
        public int RqsFirstTwoNo { get; set; }
        public int RqsCharacterNo { get; set; }
        public int RqsSecondThreeNo { get; set; }
        public int CarTypeId { get; set; }
        public string CarTypeTitle { get; set; }
        public int VehicleTypeId { get; set; }
        public object VehicleTypeTitle { get; set; }
        public string RqsCarType { get; set; }
        public string RqsCarSystem { get; set; }
        public string RqsCarTip { get; set; }
        public string RqsCarColor { get; set; }
        public int RqsCarProductDateType { get; set; }
        public int RqsCarProductDateYear { get; set; }
        public int RqsCarFuelType { get; set; }
        public string CarFuelTypeTitle { get; set; }
        public string RqsCarCapacity { get; set; }
        public string RqsCarMotorNo { get; set; }
        public string RqsCarChassisNo { get; set; }
        public bool RqsCarHasGps { get; set; }
        public bool RqsHaveFireExtinguisher { get; set; }
        public bool RqsHaveTaxiLogo { get; set; }
        public bool RqsHaveEpayment { get; set; }
        public object RqsCarFuelPan { get; set; }
        public bool RqsCarHasAicard { get; set; }
        public object RqsCarAicardNo { get; set; }
        /// <summary>
        /// The three driver national codes are object-typed and separate from DriversList. Nothing
        /// here ties them to the list's NationalCode values.
        /// </summary>
        public object RqsIsOwnerShipDriver { get; set; }
        public object RqsMainDriverNationalCode { get; set; }
        public object RqsFirstSubDriverNationalCode { get; set; }
        public object RqsSecondSubDriverNationalCode { get; set; }
        public int RqsCarCategory { get; set; }
        public string CarCategoryTitle { get; set; }
        public int RqsCarUsage { get; set; }
        public string CarUsageTitle { get; set; }
        public object RqsCarOwnershipIsDriver { get; set; }
        public int RqsCarCardImg { get; set; }
        public int RqsCarCardBackImg { get; set; }
        public int RqsCarInsuranceImg { get; set; }
        public int RqsCarTechnicalDiagnosisImg { get; set; }
        public int RqsCarCommitmentGpsimg { get; set; }
        public int RqsCarGoodWorkDoneImg { get; set; }
        public string RqsCarTechnicalDiagnosisNo { get; set; }
        public DateTime? RqsCarTechnicalDiagnosisDate { get; set; }
        public string RqsCarInsuranceNo { get; set; }
        public DateTime? RqsCarInsuranceDate { get; set; }
        public int RqsStatus { get; set; }
        public string StatusTitle { get; set; }
        public long? RqsTrackingCode { get; set; }
        public int RqsRequestType { get; set; }
        public string RequestTypeTitle { get; set; }
        public DateTime? RqsCreationDate { get; set; }
        public int RqsWizardSteps { get; set; }
        public object RqsTreasuryNumber { get; set; }
        public object RqsExpertDescription { get; set; }
        public int RqsPrimissoryNoteImg { get; set; }
        /// <summary>
        /// Object-typed here but DateTime? in the camelCase class. A nullable date read from there
        /// can be assigned here, since it boxes into object.
        /// </summary>
        public object RqsLastEditDate { get; set; }
        public object RqsLastEditExpertId { get; set; }
        public DateTime? RqsLastConfirmDate { get; set; }
        public object RqsLastConfirmExpertId { get; set; }
        public string LastConfirmExpertName { get; set; }
        public object RqsLastEditLicenseExpertId { get; set; }
        public DateTime? RqsLastEditLicenseDate { get; set; }
        public DateTime? RqsLicenseStartDate { get; set; }
        /// <summary>
        /// These license fields are object here but int or string in the camelCase class. Reading
        /// them back into that class requires a conversion.
        /// </summary>
        public object RqsLicenseExpiredPeriodId { get; set; }
        public object RqsLicenseExtendPeroidId { get; set; }
        public object RqsLicenseNumber { get; set; }
        public object RqsLicenseSerialNumber { get; set; }
        public DateTime? RqsLicenseIssueDate { get; set; }
        public object RqsLicenseIssueExpertId { get; set; }
        public int TypeOfGetFuelId { get; set; }
        public string TypeOfGetFuelTitle { get; set; }
        public int PinId { get; set; }
        /// <summary>
        /// A diagnosis expiry date that only this class carries, unlike the diagnosis date above,
        /// which both detail models have.
        /// </summary>
        public DateTime? RqsCarTechnicalDiagnosisExpireDate { get; set; }
        public int NcarTag { get; set; }
        public int RqsRenovationObligation { get; set; }
        public int RqsInsuranceCode { get; set; }
        public int RqsInsuranceType { get; set; }
        public string InsuranceTypeTitle { get; set; }
        public object RqsFreeZoneTwoDigit { get; set; }
        /// <summary>
        /// This bool sits alongside the two object-typed changed-name fields that follow; the
        /// camelCase class has the flag but not those fields.
        /// </summary>
        public bool IsChangedRecentlyNameFamily { get; set; }
        public object ChangedRecentlyFirstName { get; set; }
        public object ChangedRecentlyLastName { get; set; }
        public object HasMinicipalityCar { get; set; }
        public object HasCountract { get; set; }
        /// <summary>
        /// Object-typed here but int in the camelCase class.
        /// </summary>
        public object RequestForceReasonId { get; set; }
        public string Shaba { get; set; }
        public int RqsGreenDoc { get; set; }
        public bool HasContractMunicipality { get; set; }
        public int RqsIssueDepositFileId { get; set; }
        public DateTime? RqsDepositDate { get; set; }
        public int RqsDepositPrice { get; set; }
        public string RqsDepositTrackingCode { get; set; }
        public object LeaveIssue { get; set; }
        public object BankInfo { get; set; }
        public object FleetLicenseExtraField { get; set; }
        public List<object> ActivityCenterList { get; set; }
        /// <summary>
        /// A single untyped object, whereas the Sipaad status and full-details models carry usage
        /// types as a List&lt;string&gt; of titles.
        /// </summary>
        public object LicenseUsageTypes { get; set; }
        public int RqsCapacityUnitId { get; set; }
        public string RqsCapacityUnitTitle { get; set; }
        public object InsuranceNationalCode { get; set; }
        public object InsuranceFullname { get; set; }
        public List<Cartable_VehicleDriversDetailsModel> DriversList { get; set; }
        public string ActivationStatusTitle { get; set; }
        public object ModifyLicenseId { get; set; }
        public object CancelReasonId { get; set; }
        public object CancelReasonTitle { get; set; }
        public object NewCardNumber { get; set; }
        /// <summary>
        /// These two are DateTime? here but object in the camelCase class.
        /// </summary>
        public DateTime? NewIssueDate { get; set; }
        public DateTime? LastModifyDate { get; set; }
        public object DriverDescription { get; set; }
        public string ExpertDescription { get; set; }
        public string Pin { get; set; }
        public string HasActiveSipaadDevice { get; set; }
        public object PinBlackListId { get; set; }
    }

    /// <summary>
    /// Adds one insurance and package-flag payload to the fields inherited from UtcmsResponseModel.
    /// </summary>
    public class Cartable_SymfaInsuranceResponseModel : Elrarel.Models.UTCMS.Cartable.UtcmsResponseModel
    {
        public Cartable_SymfaInsuranceDetailsModels Obj { get; set; }
    }

    /// <summary>
    /// Holds just the two package flags and the two insurance fields, matching four members of each
    /// detail model by name and type.
    /// </summary>
    public class Cartable_SymfaInsuranceDetailsModels
    {
        /// <summary>
        /// There is no initializer here, unlike the detail models, but bool still starts false, so
        /// the starting value is the same.
        /// </summary>
        public Boolean Simfa { get; set; }//چک کردن فعال بودن پکیج سیمفا
        public Boolean Insurance { get; set; }//چک کردن فعال بودن پکیج بیمه
        public object InsuranceNationalCode { get; set; }
        public object InsuranceFullname { get; set; }
    }

    /// <summary>
    /// Adds one Sipaad status record to the fields inherited from UtcmsResponseModel.
    /// </summary>
    public class Cartable_VehicleLicenseSipaadStatusResponseModel : Elrarel.Models.UTCMS.Cartable.UtcmsResponseModel
    {
        public Cartable_VehicleLicenseSipaadStatusDetailsModel Obj { get; set; }
    }
    /// <summary>
    /// A license status record keyed by LicenseId, with its own names for fields the detail models
    /// also carry.
    /// </summary>
    public class Cartable_VehicleLicenseSipaadStatusDetailsModel
    {
        /// <summary>
        /// The only member in this class whose name starts lowercase. A case-sensitive name-based
        /// mapping would not match it to a CardBackImageIdStr.
        /// </summary>
        public string cardBackImageIdStr { get; set; }
        public string CardImageIdStr { get; set; }
        public string ImageIdStr { get; set; }
        public string ModifyLicenseImageIdStr { get; set; }
        public string PelakNumber { get; set; }
        public string RegisterDateStr { get; set; }
        public string ExpireDateStr { get; set; }
        public string CreationDateStr { get; set; }
        public string StartDateStr { get; set; }
        public string LastModifyDateStr { get; set; }
        public int LicenseId { get; set; }
        public string FleetOwner { get; set; }
        public object FreeZoneId { get; set; }
        public object RqsFreeZoneCode { get; set; }
        public object FreeZoneCarTag { get; set; }
        public object DrnVCodeByt { get; set; }
        public object RqsFreeZoneNo { get; set; }
        /// <summary>
        /// Spelled RqsIRTwoNo, unlike RqsIrtwoNo in the PascalCase detail model. Any case-sensitive
        /// name match between the two will not pair them.
        /// </summary>
        public int RqsIRTwoNo { get; set; }
        public int RqsFirstTwoNo { get; set; }
        public int RqsSecondThreeNo { get; set; }
        public int RqsCharacterNo { get; set; }
        public int RqsirTag1 { get; set; }
        public int RqsirTag2 { get; set; }
        public int RqsirTag3 { get; set; }
        public int RqsirTag4 { get; set; }
        /// <summary>
        /// Both FreeZoneTwoDigit and RqsFreeZoneTwoDigit are declared as separate object members,
        /// and nothing keeps them equal.
        /// </summary>
        public object FreeZoneTwoDigit { get; set; }
        public object RqsFreeZoneTwoDigit { get; set; }
        public string NationalCode { get; set; }
        public object CompanyNationalCode { get; set; }
        /// <summary>
        /// Nullable dates, each paired with a Str member above that is set independently.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? ExpireDate { get; set; }
        public int FleetOwnershipTypeId { get; set; }
        public string FleetOwnershipTypeTitle { get; set; }
        public string LicenseOwnershipType { get; set; }
        public string CarCategoryTitle { get; set; }
        public int MunicipalityId { get; set; }
        public string MinicipalityTitle { get; set; }
        /// <summary>
        /// An int status with its title, while ActivationStatus below is likewise an int plus a
        /// title. The detail models keep only ActivationStatusTitle.
        /// </summary>
        public int Status { get; set; }
        public string StatusTitle { get; set; }
        public int ImageId { get; set; }
        public int ActivationStatus { get; set; }
        public string ActivationStatusTitle { get; set; }
        public object ModifyLicenseId { get; set; }
        public object CancelReasonId { get; set; }
        public object CancelReasonTitle { get; set; }
        public object NewCardNumber { get; set; }
        public object NewIssueDate { get; set; }
        public object DriverDescription { get; set; }
        public string ExpertDescription { get; set; }
        public string LicenseNumber { get; set; }
        public long MobileNumber { get; set; }
        public DateTime? CreationDate { get; set; }
        public int ModifyLicenseImageId { get; set; }
        public DateTime? RegisterDate { get; set; }
        public object LastModifyDate { get; set; }
        public int CardImageId { get; set; }
        public int CardBackImageId { get; set; }
        /// <summary>
        /// Null until assigned, so check before iterating.
        /// </summary>
        public List<string> LicenseUsageTypeTitleList { get; set; }
        public string ModChassieNum { get; set; }
        public string ModEnginenum { get; set; }
        public string FleetType { get; set; }
        public int FleetTypeId { get; set; }
        public string Pin { get; set; }
        public string HasActiveSipaadDevice { get; set; }
        public object PinBlackListId { get; set; }
        /// <summary>
        /// Nullable, so null marks an absent value, unlike the int plate fields above, where 0
        /// does.
        /// </summary>
        public int? PlateNo { get; set; }
    }
    /// <summary>
    /// Extends CartableVehiclesFullDetails with three lists, each null until assigned. Its
    /// DriversList is separate from the ObjList on Cartable_VehicleLicenseRequestResponseModel.
    /// </summary>
    public class Cartable_VehicleLicenseFullDetailsModel : CartableVehiclesFullDetails
    {
        public List<object> ActivityCenterList { get; set; }
        public List<Cartable_VehicleDriversDetailsModel> DriversList { get; set; }
        public List<string> LicenseUsageTypeTitleList { get; set; }
    }
}
