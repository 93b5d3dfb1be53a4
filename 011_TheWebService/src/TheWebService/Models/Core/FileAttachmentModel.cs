namespace Elrarel.Models.Core
{
    /// <summary>
    /// مدلی برای پیوست فایل به جداول مختلف
    /// </summary>
    public class FileAttachmentModel
    {
        #region مشخصات مدل

        /// <summary>
        /// کلید خارجی
        /// </summary>
        public int ForeignKeyId { get; set; }

        /// <summary>
        /// شماره شناسایی نوع فایل پیوست
        /// </summary>
        public int FileAttachmentTypeId { get; set; }

        /// <summary>
        /// محتوای فایل
        /// </summary>
        public byte[] FileContent { get; set; }

        /// <summary>
        /// پسوند فایل
        /// </summary>
        public string Extension { get; set; }


        /// <summary>
        /// نام کاربری درخواست کننده
        /// </summary>
        public string RequestByUserName { get; set; } 
        #endregion
    }
}
