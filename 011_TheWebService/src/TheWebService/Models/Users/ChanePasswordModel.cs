namespace Elrarel.Models.Users
{
    /// <summary>
    /// مدلی برای تغییر رمز عبور فردی
    /// </summary>
    public class ChanePasswordModel
    {
        #region مشخصات مدل
        /// <summary>
        /// رمز عبور فعلی
        /// </summary>
        public string CurrentPassword { get; set; }

        /// <summary>
        /// رمز عبور جدید
        /// </summary>
        public string NewPassword { get; set; }
        #endregion

    }

}
