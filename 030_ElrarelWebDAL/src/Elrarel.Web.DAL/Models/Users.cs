/*
 * Carries one account's identity, contact, company, login and activation data as auto-properties.
 * The class itself enforces no rule about which fields must be filled together or agree with each
 * other.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class Users
    {
        public int UserId { get; set; }
        /// <summary>
        /// UserGUID is nullable, so a new instance starts with it null rather than Guid.Empty.
        /// </summary>
        public Nullable<System.Guid> UserGUID { get; set; }
        public string NationalCode { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }
        public string FullName { get; set; }
        public Nullable<System.DateTime> BirthDate { get; set; }
        public string UserName { get; set; }
        public string MobileNumber { get; set; }
        public Nullable<int> SecurityGroupId { get; set; }
        public string ShenasnameNo { get; set; }
        public string FatherName { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string Password { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string NationalId { get; set; }
        public string EconomicCode { get; set; }
        public string RegistrationNumber { get; set; }
        public Nullable<System.DateTime> RegistrationDate { get; set; }
        public string ManagerName { get; set; }
        public string ManagerNationalCode { get; set; }
        public string Address { get; set; }
        public string CompanyPhoneNumber { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// IsDeleted, IsActive and the other Nullable&lt;bool&gt; flags have three states. A filter
        /// such as u.IsActive == true drops null as well as false, while u.IsDeleted != true keeps
        /// null.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<bool> IsOffice { get; set; }
        public Nullable<System.DateTime> ManagerBirthDate { get; set; }
        public string LocalOwnerNationalCode { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public Nullable<bool> IsNationalCodeValidated { get; set; }
        public Nullable<bool> IsMobileNumberValidated { get; set; }
        public Nullable<bool> IsComplatedRegistration { get; set; }
        public Nullable<int> FleetOwnershipTypeId { get; set; }
        public Nullable<System.DateTime> LastLoginDate { get; set; }
        public string LastIpLogin { get; set; }
        public Nullable<bool> HasSpecialAccess { get; set; }
        public string PosIP { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<bool> IsTerminalAdmin { get; set; }
        /// <summary>
        /// ActivationCode and ActivationCodeExpireDateTime are set independently here. With a null
        /// expiry, a lifted comparison such as ActivationCodeExpireDateTime &lt; DateTime.Now
        /// evaluates to false.
        /// </summary>
        public Nullable<int> ActivationCode { get; set; }
        public Nullable<System.DateTime> ActivationCodeExpireDateTime { get; set; }
        public string CodeMapper { get; set; }
    }
}
