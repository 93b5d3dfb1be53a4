namespace Elrarel.Models.Users
{
    /// <summary>
    /// مدلی برای ورود کاربر به سامانه
    /// </summary>
    public class UserPassModel
    {
        #region مشخصات مدل

        /// <summary>
        /// شماره گواهینامه/کدملی/شماره پلاک
        /// </summary>
        public string username { get; set; }

        /// <summary>
        /// کلمه عبور
        /// </summary>
        public string password { get; set; }
        #endregion
 
    }

}
