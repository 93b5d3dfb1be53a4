namespace Elrarel.Models.Users
{
    /// <summary>
    /// مدلی برای احراز هوویت فردن دارای حساب کاربری بر اساس کدفعال سازی ارسالی
    /// </summary>
    public class UserVerifactionCodeModel
    {
        #region مشخصات مدل
        /// <summary>
        /// شماره گواهینامه/کدملی/شماره پلاک
        /// </summary>
        public string UserName;

        /// <summary>
        /// شماره موبایل
        /// </summary>
        public string MobileNumber;

        /// <summary>
        /// کدفعال سازی
        /// </summary>
        public string ActivationCode;
        #endregion
    }

}
