/*
 * Holds one company's license application: the company's identity and address, its manager's
 * details, contact data, a brand name, one branch's address and contacts, and ids that choose the
 * activity type, grade and license period. No validation attributes are declared here, so every
 * value is taken as given.
 */
using System;

namespace Elrarel.Web.Controllers.Model
{
    public class CompaniesRequestLicenseModel
    {
        public string EconomicCode { get; set; }
        public string ManagerName { get; set; }
        public string ManagerNationalCode { get; set; }
        /// <summary>
        /// Unlike the strings, ManagerBirthDate and the three id fields below are non-nullable, so
        /// an omitted value stays at its default (DateTime.MinValue or 0) rather than null.
        /// </summary>
        public DateTime ManagerBirthDate { get; set; }
        public string ManagerMobilePhone { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string BrandName { get; set; }
        public int CompanyActivityTypeId { get; set; }
        public int CompanyGradeId { get; set; }
        public int LicensePeriodId { get; set; }
        public string BranchAddress { get; set; }
        public string BranchPostalCode { get; set; }
        public string BranchPhone { get; set; }
        public string BranchEmail { get; set; }
        public string CompanyName { get; set; }
        public string RegNo { get; set; }
        public string NationalId { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Address { get; set; }
    }
}
