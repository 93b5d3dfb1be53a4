namespace Elrarel.Models.Users
{
    /// <summary>
    /// مدلی برای فراموشی رمز عبور فردی
    /// </summary>
    public class ResetPasswordModel
    {
        #region مشخصات مدل
        /// <summary>
        /// شماره ملی
        /// </summary>
        public string NationalCodeId { get; set; }

        /// <summary>
        /// شماره موبایل
        /// </summary>
        public string MobileNumber { get; set; }

        /// <summary>
        /// کد فعال سازی
        /// </summary>
        public string ActivationCode { get; set; }

        #endregion
    }
}
