/*
 * Joins a company licensing record with its company's details, lookup titles and workflow state in
 * one flat object of auto-properties with no behavior. Licensing values come first, then company
 * and manager data, then titles and branch contacts. Callers read and write each member directly,
 * and the class does not check that related values agree.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Elrarel.Web.DAL
{
    public class vwCompanyLicensing
    {
        /// <summary>
        /// CompanyLicensingId and CompanyId are the only non-nullable members, so an unset instance
        /// reports 0 for both while every other value-type member reads null.
        /// </summary>
        public int CompanyLicensingId { get; set; }
        public int CompanyId { get; set; }
        public string LicenseNumber { get; set; }
        public System.Nullable<System.DateTime> LicenseExpireDate { get; set; }
        public System.Nullable<System.DateTime> LicenseDate { get; set; }
        public System.Nullable<System.DateTime> LastModified { get; set; }
        /// <summary>
        /// LicenseStatusId is distinct from CompanyLicenseStatusId further down; both are nullable,
        /// and nothing here links either one to LicenseStatusTitle.
        /// </summary>
        public System.Nullable<int> LicenseStatusId { get; set; }
        public string LastRejectDesc { get; set; }
        public System.Nullable<System.DateTime> LastRejectDatetime { get; set; }
        public string LastRejectBy { get; set; }
        /// <summary>
        /// Each acceptance stage keeps its own flag, date and actor, and AcceptedDate with
        /// AcceptedBy forms a third pair. These are independent nullables, so the class does not
        /// enforce that the first stage comes before the second or that a flag matches its date.
        /// </summary>
        public System.Nullable<bool> IsFirstStateAccepted { get; set; }
        public System.Nullable<System.DateTime> FirstStateAcceptedDate { get; set; }
        public string FirstStateChangeBy { get; set; }
        public System.Nullable<bool> IsSecondStateAccepted { get; set; }
        public System.Nullable<System.DateTime> SecondStateAcceptedDate { get; set; }
        public string SecondStateChangeBy { get; set; }
        public System.Nullable<System.DateTime> AcceptedDate { get; set; }
        public string AcceptedBy { get; set; }
        public System.Nullable<bool> IsNewLicense { get; set; }
        public System.Nullable<bool> IsPaid { get; set; }
        /// <summary>
        /// The CompanyLicensing-prefixed date and its year, month and day parts are separate from
        /// the Company-prefixed set further down, and the parts are not derived from the date here.
        /// </summary>
        public System.Nullable<System.DateTime> CompanyLicensingCreateDate { get; set; }
        public System.Nullable<int> CompanyLicensingRegYear { get; set; }
        public System.Nullable<int> CompanyLicensingRegMonth { get; set; }
        public System.Nullable<int> CompanyLicensingRegDay { get; set; }
        public System.Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public string CompanyName { get; set; }
        public string UserName { get; set; }
        public string PersianRegDate { get; set; }
        public string RegNo { get; set; }
        public string NationalId { get; set; }
        public string ManagerName { get; set; }
        public string ManagerNationalCode { get; set; }
        public System.Nullable<System.DateTime> ManagerBirthDate { get; set; }
        public string ManagerMobilePhone { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public System.Nullable<System.DateTime> LastUpdateDate { get; set; }
        public string BrandName { get; set; }
        public System.Nullable<int> CompanyActivityTypeId { get; set; }
        public System.Nullable<int> VehicleCapacity { get; set; }
        public System.Nullable<int> CompanyGradeId { get; set; }
        public string CompanyActivityTitle { get; set; }
        public string PersianCompanyLastChangeDate { get; set; }
        public string CompanyState { get; set; }
        public string PostalCode { get; set; }
        public System.Nullable<System.DateTime> CompanyCreateDate { get; set; }
        public System.Nullable<int> CompanyRegYear { get; set; }
        public System.Nullable<int> CompanyRegMonth { get; set; }
        public System.Nullable<int> CompanyRegDay { get; set; }
        public string EconomicCode { get; set; }
        public string LicenseStatusTitle { get; set; }
        public System.Nullable<int> SubSystemId { get; set; }
        public System.Nullable<System.Guid> CompanyLicensingGUID { get; set; }
        public System.Nullable<System.Guid> CompanyGUID { get; set; }
        public string ManagerFatherName { get; set; }
        public string ManagerDocFrom { get; set; }
        public System.Nullable<int> WorkFlowActionTypeId { get; set; }
        public string WorkFlowActionTypeTitle { get; set; }
        /// <summary>
        /// LicensePeriodId and LastLicensePeriodId each have a matching title string, and the class
        /// keeps no rule between the two periods.
        /// </summary>
        public System.Nullable<int> LicensePeriodId { get; set; }
        public string LicensePeriodTitle { get; set; }
        public System.Nullable<int> CompanyLicenseStatusId { get; set; }
        public System.Nullable<int> LastLicensePeriodId { get; set; }
        public string LastLicensePeriodTitle { get; set; }
        public string BranchAddress { get; set; }
        public string BranchPostalCode { get; set; }
        public string BranchPhone { get; set; }
        public string BranchEmail { get; set; }
        public System.Nullable<bool> IsPrintBranch { get; set; }
        public string CompanyGradeTitle { get; set; }
    }
}
