/*
 * Carries a company's registration, manager, contact, branch and license-status details as a flat
 * set of auto-properties, with no validation or behavior. Callers fill and read the members
 * directly, and nothing in the class ties one value to another.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Elrarel.Web.DAL
{
    public class vwCompanies
    {
        public string LicenseStatusTitle { get; set; }
        /// <summary>
        /// CompanyId is the only non-nullable member, so a fresh instance reads 0 here while every
        /// other value-type member reads null.
        /// </summary>
        public int CompanyId { get; set; }
        public System.Nullable<System.Guid> CompanyGUID { get; set; }
        public string CompanyName { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// These two dates are plain strings, so the class does no parsing or calendar conversion;
        /// any format check is left to whatever fills or reads them.
        /// </summary>
        public string PersianRegDate { get; set; }
        public string PersianCompanyLastChangeDate { get; set; }
        public string RegNo { get; set; }
        public string NationalId { get; set; }
        public string CompanyState { get; set; }
        public string EconomicCode { get; set; }
        public string PostalCode { get; set; }
        public string ManagerName { get; set; }
        public string ManagerNationalCode { get; set; }
        public System.Nullable<System.DateTime> ManagerBirthDate { get; set; }
        public string ManagerMobilePhone { get; set; }
        public string ManagerFatherName { get; set; }
        public string ManagerDocFrom { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public System.Nullable<System.DateTime> LastUpdateDate { get; set; }
        public string BrandName { get; set; }
        public System.Nullable<int> CompanyActivityTypeId { get; set; }
        public System.Nullable<int> VehicleCapacity { get; set; }
        public System.Nullable<int> CompanyGradeId { get; set; }
        public System.Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public System.Nullable<System.DateTime> CreateDate { get; set; }
        /// <summary>
        /// RegYear, RegMonth and RegDay are separate nullable integers beside CreateDate; the class
        /// does not derive them from it or check that they form a valid date.
        /// </summary>
        public System.Nullable<int> RegYear { get; set; }
        public System.Nullable<int> RegMonth { get; set; }
        public System.Nullable<int> RegDay { get; set; }
        public System.Nullable<int> LicenseStatusId { get; set; }
        public System.Nullable<int> LicensePeriodId { get; set; }
        public string BranchAddress { get; set; }
        public string BranchPostalCode { get; set; }
        public string BranchPhone { get; set; }
        public string BranchEmail { get; set; }
        public System.Nullable<bool> IsPrintBranch { get; set; }
        public System.Nullable<bool> IsDeleted { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public string CodeMapper { get; set; }
    }
}
