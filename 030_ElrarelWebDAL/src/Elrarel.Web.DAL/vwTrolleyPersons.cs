/*
 * Holds one person record as public read/write auto-properties with no behaviour. It covers
 * identity and family details, contact addresses, region and workplace, nationality and passport
 * data, bank and insurance numbers, ReagentNationalCode and ReagentBirthDate, confirmation and
 * deletion state, and four session flags. Several yes/no facts appear twice, once as a
 * Nullable<bool> and once as a Title string, and Ids sit beside their titles. Each copy is held
 * separately, so whoever fills the record decides whether they match.
 */
using System;

namespace Elrarel.Web.DAL
{
   
        public class vwTrolleyPersons
        {
            /// <summary>
            /// The only non-nullable member, so a new instance reports 0 here until it is set;
            /// every other member starts as null.
            /// </summary>
            public int TrolleyPersonId { get; set; }
            public string NationalCode { get; set; }
            public Nullable<DateTime> BirthDate { get; set; }
            public string FullName { get; set; }
            public string FatherName { get; set; }
            public Nullable<bool> IsMarried { get; set; }
            /// <summary>
            /// Set independently of IsMarried, as are HasInsuranceTitle, IsIranianTitle and
            /// IsMatchingNationalCodeAndMobileTitle from their Nullable&lt;bool&gt; partners.
            /// </summary>
            public string IsMarriedTitle { get; set; }
            public Nullable<int> FamilyCount { get; set; }
            public Nullable<int> MilitaryServiceStatusId { get; set; }
            public Nullable<bool> HasInsurance { get; set; }
            public string HasInsuranceTitle { get; set; }
            public string HomeAddress { get; set; }
            public string Tel { get; set; }
            public string Mobile { get; set; }
            public Nullable<int> TrolleyRegionId { get; set; }
            public string WorkAddress { get; set; }
            public Nullable<int> TypeOfAcivity { get; set; }
            public string RecommendBy { get; set; }
            public Nullable<bool> IsIranian { get; set; }
            public string IsIranianTitle { get; set; }
            public Nullable<int> NationalityId { get; set; }
            public string ForeignCode { get; set; }
            public string PassportCode { get; set; }
            public Nullable<DateTime> StayValidDate { get; set; }
            public string UserName { get; set; }
            public Nullable<bool> IsConfirmed { get; set; }
            public Nullable<DateTime> CreatedDate { get; set; }
            public Nullable<int> RegYear { get; set; }
            public Nullable<int> RegMonth { get; set; }
            public Nullable<int> RegDay { get; set; }
            public Nullable<bool> IsDeleted { get; set; }
            public Nullable<DateTime> DeleteDate { get; set; }
            /// <summary>
            /// Four independent Nullable&lt;bool&gt; flags, each of which may be true, false or
            /// null.
            /// </summary>
            public Nullable<bool> Session1 { get; set; }
            public Nullable<bool> Session2 { get; set; }
            public Nullable<bool> Session3 { get; set; }
            public Nullable<bool> Session4 { get; set; }

           
            public string AccountBankCardNumber { get; set; }
            public string AccountShebaNumber { get; set; }
            public string InsuranceNumber { get; set; }
            public string BranchInsuranceNumber { get; set; }
            public string ReagentNationalCode { get; set; }
            public Nullable<DateTime> ReagentBirthDate { get; set; }
            public string VerifyCode { get; set; }
            public Nullable<bool> IsMatchingNationalCodeAndMobile { get; set; }
            public string IsMatchingNationalCodeAndMobileTitle { get; set; }
            public string WorkshopCode { get; set; }
            public string LicenseNumber { get; set; }
            public string BirthCertificateNumber { get; set; }

            public Nullable<int> WorkPlaceId { get; set; }
            public string PostalCode { get; set; }
            public string MilitaryTitle { get; set; }
            public string RegionTitle { get; set; }
            public string WorkPlaceTitle { get; set; }
            public Nullable<Guid> TrolleyPersonGUID { get; set; }
            public Nullable<int> TrolleyTypeId { get; set; }
            public string TrolleyTypeTitle { get; set; }
            /// <summary>
            /// TrolleyType and TrolleyTypeId are separate Nullable&lt;int&gt; members, and nothing
            /// here ties one to the other.
            /// </summary>
            public Nullable<int> TrolleyType { get; set; }

            public string RequestedBy { get; set; }
            public string RequestedBy_OfficeUsername { get; set; }
    }
}
