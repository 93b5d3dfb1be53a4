namespace Elrarel.Models.Core
{
    public class ErrorMessageViewModel
    {
        #region مشخصات مدل

        /// <summary>
        /// کد ایجاد خطا
        /// </summary>
        public int ErrorCode { get; set; }

        /// <summary>
        /// متن خطای ایجاد شده
        /// </summary>
        public string ErrorMessage { get; set; } 
        #endregion
    }
}
