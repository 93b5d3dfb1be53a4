/*
 * Holds one user row as public read/write auto-properties with no behaviour. It covers personal
 * and company identity fields, contact data, security group, activity, deletion and validation
 * flags, and last-login details. Several facts are held twice, as a value and as a Title string,
 * and nothing in the class keeps each pair consistent.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class vwUsers
    {
        public int UserId { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }
        public string NationalCode { get; set; }
        public string MobileNumber { get; set; }
        public string SecurityGroupTitle { get; set; }
        public string IsActiveTitle { get; set; }
        public string IsOfficeTitle { get; set; }
        /// <summary>
        /// System.DateTime? is the same type as the Nullable&lt;System.DateTime&gt; used for the
        /// other dates here.
        /// </summary>
        public System.DateTime? CreateDate { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }
        public string ShenasnameNo { get; set; }
        public string FatherName { get; set; }
        public string EconomicCode { get; set; }
        public string NationalId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string ManagerName { get; set; }
        public Nullable<System.DateTime> RegistrationDate { get; set; }
        public string RegistrationNumber { get; set; }
        public string CompanyPhoneNumber { get; set; }
        public string Address { get; set; }
        public string ManagerNationalCode { get; set; }
        public string Phone { get; set; }
        public Nullable<System.DateTime> ManagerBirthDate { get; set; }
        public Nullable<System.DateTime> BirthDate { get; set; }
        public Nullable<int> SecurityGroupId { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string LocalOwnerNationalCode { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public Nullable<bool> IsNationalCodeValidated { get; set; }
        public Nullable<bool> IsMobileNumberValidated { get; set; }
        public Nullable<int> FleetOwnershipTypeId { get; set; }
        public Nullable<bool> IsComplatedRegistration { get; set; }
        public string PosIP { get; set; }
        public Nullable<bool> HasSpecialAccess { get; set; }
        public string LastIpLogin { get; set; }

        public string IsDeActivatedTitle { get; set; }
        /// <summary>
        /// An int? rather than a bool?, unlike IsActive and IsDeleted, so it can hold any number,
        /// and code testing it must compare numbers.
        /// </summary>
        public int? IsDeActivated { get; set; }

        public DateTime? LastLoginDate { get; set; }

        /// <summary>
        /// Separate from NationalCode and NationalId; all three are independent strings.
        /// </summary>
        public string NationalCodeId { get; set; }

        public string IsDeletedTitle { get; set; }
    }
}
