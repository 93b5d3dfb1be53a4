#region

using System;

#endregion

namespace Elrarel.Web.DAL
{
    public class TrolleyPersons
    {
        #region camps

        public int TrolleyPersonId { get; set; }
        public Guid? TrolleyPersonGUID { get; set; }
        public string NationalCode { get; set; }
        public DateTime? BirthDate { get; set; }
        public string FullName { get; set; }
        public string FatherName { get; set; }
        public bool? IsMarried { get; set; }
        public int? FamilyCount { get; set; }
        public int? MilitaryServiceStatusId { get; set; }
        public bool? HasInsurance { get; set; }
        public string HomeAddress { get; set; }
        public string Tel { get; set; }
        public string Mobile { get; set; }
        public int? TrolleyRegionId { get; set; }
        public string WorkAddress { get; set; }
        public int? TypeOfAcivity { get; set; }
        public string RecommendBy { get; set; }
        public bool? IsIranian { get; set; }
        public int? NationalityId { get; set; }
        public string ForeignCode { get; set; }
        public string PassportCode { get; set; }
        public DateTime? StayValidDate { get; set; }
        public string UserName { get; set; }
        public bool? IsConfirmed { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public bool? IsDeleted { get; set; }
        public DateTime? DeleteDate { get; set; }
        public bool? Session1 { get; set; }
        public bool? Session2 { get; set; }
        public bool? Session3 { get; set; }
        public bool? Session4 { get; set; }
        /// <summary>
        ///     شماره حساب شخص برای واریز حقوق و دریافتی کارگری
        /// </summary>
        public string AccountBankCardNumber { get; set; }
        /// <summary>
        ///     شماره شبا حساب شخص برای واریز حقوق و دریافتی کارگری
        /// </summary>
        public string AccountShebaNumber { get; set; }
        public string InsuranceNumber { get; set; }
        public string BranchInsuranceNumber { get; set; }
        /// <summary>
        ///     کد ملی معرف
        /// </summary>
        public string ReagentNationalCode { get; set; }
        /// <summary>
        ///     تاریخ تولد معرف
        /// </summary>
        public DateTime? ReagentBirthDate { get; set; }
        /// <summary>
        ///     کد تصادفی برای لاگین
        /// </summary>
        public string VerifyCode { get; set; }
        public bool? IsMatchingNationalCodeAndMobile { get; set; }
        public string WorkshopCode { get; set; }
        /// <summary>
        ///     1=فردی 2=شرکتی
        /// </summary>
        public int? TrolleyType { get; set; }
        /// <summary>
        ///     برای کسانی که ایرانی نیستند. کسی که بدون نام ایرانی ندارد. وارد کردن این فیلد الزامی میشود
        /// </summary>
        public string LicenseNumber { get; set; }
        /// <summary>
        ///     شماره شناسنامه متقاضی
        /// </summary>
        public string BirthCertificateNumber { get; set; }
        public int? WorkPlaceId { get; set; }
        public string PostalCode { get; set; }
        public string RequestedBy { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public string CodeMapper { get; set; }

        #endregion
    }
}
