namespace Elrarel.Models.Core
{
    /// <summary>
    /// مدلی برای لاگ سرویس های مورد استفاده در سامانه
    /// </summary>
    public class ApiLogModel
    {
        #region مشخصات مدل

        /// <summary>
        /// مشخصات درخواست
        /// </summary>
        public dynamic Request { get; set; }

        /// <summary>
        /// مشخصات پاسخ
        /// </summary>
        public dynamic Response { get; set; }

        /// <summary>
        /// کد پاسخ
        /// </summary>
        public string StatusCode { get; set; }

        /// <summary>
        /// پاسخ تولید شده از طرف خود وب سرویس
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// پاسخ دقیق ارسالی از طرف حثب سرویس
        /// </summary>
        public string Content { get; set; } 
        #endregion
    }
}
