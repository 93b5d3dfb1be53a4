/*
 * Carries one license request as a flat bag of auto-properties, with CartableLicenseModel wrapping
 * it together with a result code and message. No member here runs logic, checks values or keeps
 * related fields consistent. For example, a DateTime? field and its string counterpart can
 * disagree, and an id can carry a title that does not match it. Whatever fills the model decides
 * those pairings. Non-nullable members fall back to their defaults when nothing sets them: 0 for
 * numbers, false for bool, DateTime.MinValue for DateTime and null for strings.
 */
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System;
using System.Collections.Generic;

namespace Elrarel.Models.UTCMS
{
    /// <summary>
    /// Mixes raw ids, their title strings, string copies of dates and images, and several dynamic
    /// members. A consumer has to know which of these were filled for a given use.
    /// </summary>
    public class CartableLicenseObjectModel
    {
        #region Properties

        /// <summary>
        /// The string members ending in Str sit beside int? or DateTime? members of similar names,
        /// for example RqsGreenDoc, RqsCarCardImg and RqsBirthDay. This type does not convert or
        /// sync between them.
        /// </summary>
        public string RqsGreenDocStr { get; set; }

        public string RqsCarCardBackImgStr { get; set; }

        public string RqsPrimissoryNoteImgStr { get; set; }

        public string RqsCarGoodWorkDoneImgStr { get; set; }

        public string RqsCarCommitmentGpsimgStr { get; set; }

        public string RqsCarTechnicalDiagnosisImgStr { get; set; }

        public string RqsCarInsuranceImgStr { get; set; }

        public string RqsCarCardImgStr { get; set; }

        public string RqsPersonImageStr { get; set; }
        /// <summary>
        /// RqsBirthDayStr and RqsBirthDay (DateTime?) can both be set independently. Changing one
        /// never updates the other.
        /// </summary>
        public string RqsBirthDayStr { get; set; }

        public string RqsCreationDateStr { get; set; }

        public string RqsRegisterDateOfCompanyStr { get; set; }

        public string RqsCarTechnicalDiagnosisDateStr { get; set; }

        public string RqsCarInsuranceDateStr { get; set; }

        public string RqsEstablishedDateOfCompanyStr { get; set; }
        public string RqsLicenseStartDateStr { get; set; }

        /// <summary>
        /// PelakNumber is a single string, while RqsIrtwoNo, RqsFirstTwoNo, RqsCharacterNo and
        /// RqsSecondThreeNo hold separate ints. Nothing here builds one from the others.
        /// </summary>
        public string PelakNumber { get; set; }
        /// <summary>
        /// Reads 0 when unset, since it is a plain int. Code that treats 0 as "no request" depends
        /// on that default.
        /// </summary>
        public int RequestLicenseId { get; set; }
        /// <summary>
        /// The id and title pairs that follow, such as RqsFleetTypeId and FleetTypeTitle, are plain
        /// fields. A title is whatever was assigned and is never looked up from its id.
        /// </summary>
        public int RqsFleetTypeId { get; set; }
        public string FleetTypeTitle { get; set; }
        public int RqsProvinceId { get; set; }
        public string ProvinceTitle { get; set; }
        public int RqsMinicipalityId { get; set; }
        public string MinicipalityTitle { get; set; }
        public int RqsFleetOwnershipType { get; set; }
        public string FleetOwnershipTypeTitle { get; set; }
        public string RqsNationalCode { get; set; }

        public string RqsNationalCorporationCode { get; set; }

        /// <summary>
        /// Nullable, so null means no birth date was supplied. This is unlike RqsCreationDate,
        /// which cannot be null.
        /// </summary>
        public DateTime? RqsBirthDay { get; set; }

        public int? RqsBirthProvinceId { get; set; }

        public string BirthProvinceTitle { get; set; }

        public int? RqsBirthCityId { get; set; }

        public string BirthCityTitle { get; set; }

        public string RqsName { get; set; }

        public string RqsLastName { get; set; }

        public string RqsIdentityNo { get; set; }

        public string RqsPlaceOfIssue { get; set; }

        public string RqsFatherName { get; set; }

        public int? RqsGender { get; set; }

        public string RqsCompanyName { get; set; }

        public string RqsPlaceOfCompany { get; set; }

        public string RqsActiveStatusOfCompany { get; set; }

        public DateTime? RqsRegisterDateOfCompany { get; set; }

        public DateTime? RqsEstablishedDateOfCompany { get; set; }

        public string RqsOrganizationName { get; set; }

        public string RqsPlacePostalCode { get; set; }

        public string RqsPlaceProvinceStr { get; set; }

        public string RqsPlaceTownShipStr { get; set; }

        public string RqsPlaceCityStr { get; set; }

        public string RqsPlaceAddressStr { get; set; }

        /// <summary>
        /// Both phone numbers are long, not string, so leading zeros are lost: a value written
        /// 0912… is held as 912…. An unset number reads 0 rather than null.
        /// </summary>
        public long RqsMobileNo { get; set; }

        public long RqsTelNo { get; set; }

        public int? RqsDegreeOfEducation { get; set; }
        public string DegreeOfEducationTitle { get; set; }

        public int? RqsSacrificialStatus { get; set; }
        public string SacrificialStatusTitle { get; set; }

        public int? RqsHealthStatus { get; set; }
        public string HealthStatusTitle { get; set; }

        public int? RqsSoldiershipStatusId { get; set; }
        public string SoldiershipStatusTitle { get; set; }

        public string RqsEmail { get; set; }

        public int? RqsPersonImage { get; set; }

        public int? FreeZoneTitle { get; set; }
        public int? RqsFreeZoneCode { get; set; }

        public int? RqsFreeZoneNo { get; set; }

        public string RqsVin { get; set; }

        public int RqsIrtwoNo { get; set; }

        public int RqsFirstTwoNo { get; set; }

        public int RqsCharacterNo { get; set; }

        public int RqsSecondThreeNo { get; set; }

        public int? CarTypeId { get; set; }
        public string CarTypeTitle { get; set; }
        public int? VehicleTypeId { get; set; }
        /// <summary>
        /// Typed dynamic, so member access on it is bound at run time. A wrong member name fails
        /// with a RuntimeBinderException instead of a compile error.
        /// </summary>
        public dynamic VehicleTypeTitle { get; set; }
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

        /// <summary>
        /// bool? gives three states, true, false and null, so null here means "not given" and is
        /// distinct from false.
        /// </summary>
        public bool? RqsCarHasGps { get; set; }

        public bool? RqsHaveFireExtinguisher { get; set; }

        public bool? RqsHaveTaxiLogo { get; set; }

        public bool? RqsHaveEpayment { get; set; }

        /// <summary>
        /// dynamic with no fixed shape. Callers must know what was assigned before reading members
        /// from it.
        /// </summary>
        public dynamic RqsCarFuelPan { get; set; }

        public bool? RqsCarHasAicard { get; set; }

        public string RqsCarAicardNo { get; set; }

        public bool? RqsIsOwnerShipDriver { get; set; }

        public string RqsMainDriverNationalCode { get; set; }

        public string RqsFirstSubDriverNationalCode { get; set; }

        public string RqsSecondSubDriverNationalCode { get; set; }

        /// <summary>
        /// RqsCarCategory is a non-nullable int, while RqsCarUsage just below is int?. An unset
        /// category therefore reads 0, but an unset usage reads null.
        /// </summary>
        public int RqsCarCategory { get; set; }
        public string CarCategoryTitle { get; set; }
        public int? RqsCarUsage { get; set; }
        public string CarUsageTitle { get; set; }
        public bool? RqsCarOwnershipIsDriver { get; set; }

        public int? RqsCarCardImg { get; set; }

        public int? RqsCarCardBackImg { get; set; }

        public int? RqsCarInsuranceImg { get; set; }

        public int? RqsCarTechnicalDiagnosisImg { get; set; }

        public int? RqsCarCommitmentGpsimg { get; set; }

        public int? RqsCarGoodWorkDoneImg { get; set; }

        public string RqsCarTechnicalDiagnosisNo { get; set; }

        public DateTime? RqsCarTechnicalDiagnosisDate { get; set; }

        public string RqsCarInsuranceNo { get; set; }

        public DateTime? RqsCarInsuranceDate { get; set; }
        /// <summary>
        /// Non-nullable, so an unset status reads 0. StatusTitle is filled separately and may be
        /// null even when RqsStatus is set.
        /// </summary>
        public int RqsStatus { get; set; }
        public string StatusTitle { get; set; }

        /// <summary>
        /// Stored as long. Like the phone numbers, it drops leading zeros and reads 0 when unset.
        /// </summary>
        public long RqsTrackingCode { get; set; }

        public int RqsRequestType { get; set; }

        public string RequestTypeTitle { get; set; }

        /// <summary>
        /// Not nullable, so an unset creation date reads DateTime.MinValue rather than null. Checks
        /// for "no date" must compare against that value.
        /// </summary>
        public DateTime RqsCreationDate { get; set; }

        public int? RqsWizardSteps { get; set; }

        public string RqsTreasuryNumber { get; set; }

        public string RqsExpertDescription { get; set; }

        public int? RqsPrimissoryNoteImg { get; set; }

        public DateTime? RqsLastEditDate { get; set; }

        public int? RqsLastEditExpertId { get; set; }

        public DateTime? RqsLastConfirmDate { get; set; }

        public int? RqsLastConfirmExpertId { get; set; }

        public string LastConfirmExpertName { get; set; }

        public int? RqsLastEditLicenseExpertId { get; set; }

        public DateTime? RqsLastEditLicenseDate { get; set; }

        /// <summary>
        /// The license dates and the expert ids in this group are all nullable, so any of them may
        /// be missing on a request that has not yet reached that step.
        /// </summary>
        public DateTime? RqsLicenseStartDate { get; set; }
        public int? RqsLicenseExpiredPeriodId { get; set; }
        public int? RqsLicenseExtendPeroidId { get; set; }
        public string RqsLicenseNumber { get; set; }
        public int? TypeOfGetFuelId { get; set; }
        public string TypeOfGetFuelTitle { get; set; }
        public int? PinId { get; set; }
        public DateTime? RqsCarTechnicalDiagnosisExpireDate { get; set; }

        public string RqsLicenseSerialNumber { get; set; }
        public DateTime? RqsLicenseIssueDate { get; set; }
        public int? RqsLicenseIssueExpertId { get; set; }
        /// <summary>
        /// Plain int, defaulting to 0 when unset.
        /// </summary>
        public int NcarTag { get; set; }
        public int? RqsRenovationObligation { get; set; }
        public int? RqsInsuranceCode { get; set; }
        public int? RqsInsuranceType { get; set; }
        public string InsuranceTypeTitle { get; set; }
        public int? RqsFreeZoneTwoDigit { get; set; }
        /// <summary>
        /// IsChangedRecentlyNameFamily and the two name strings after it are independent. Nothing
        /// forces the names to be present when the flag is true.
        /// </summary>
        public bool? IsChangedRecentlyNameFamily { get; set; }
        public string ChangedRecentlyFirstName { get; set; }
        public string ChangedRecentlyLastName { get; set; }
        public bool? HasMinicipalityCar { get; set; }
        public bool? HasCountract { get; set; }
        public int? RequestForceReasonId { get; set; }
        public string Shaba { get; set; }
        public int? RqsGreenDoc { get; set; }
        /// <summary>
        /// HasContractMunicipality is a non-nullable bool that defaults to false, while
        /// HasCountract above is bool? and can be null. The two carry different "unknown"
        /// behaviour.
        /// </summary>
        public bool HasContractMunicipality { get; set; }
        /// <summary>
        /// This member and the ones below it are dynamic, so their shape is fixed only by whatever
        /// is assigned. Access is bound at run time.
        /// </summary>
        public dynamic LeaveIssue { get; set; }
        public dynamic BankInfo { get; set; }
        public dynamic FleetLicenseExtraField { get; set; }
        /// <summary>
        /// The list defaults to null, not empty, so it must be null-checked before iterating or
        /// counting.
        /// </summary>
        public List<dynamic> ActivityCenterList { get; set; }
        public dynamic LicenseUsageTypes { get; set; }
        #endregion
    }


    /// <summary>
    /// Wraps one CartableLicenseObjectModel with a result code and message. It adds no behaviour of
    /// its own.
    /// </summary>
    public class CartableLicenseModel
    {
        /// <summary>
        /// No codes are defined here. The meaning of each value is set by whatever fills the model.
        /// </summary>
        public int ResultCode { get; set; }

        public string ResultMessage { get; set; }

        /// <summary>
        /// Null unless assigned, so readers should check it before touching its members, for
        /// example when ResultCode reports a failure.
        /// </summary>
        public CartableLicenseObjectModel Obj { get; set; }
    }
}
