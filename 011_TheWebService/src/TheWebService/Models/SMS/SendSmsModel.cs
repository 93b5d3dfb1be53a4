namespace Elrarel.Models.SMS
{
    public class SendSmsModel
    {
        #region مشخصات مدل
        /// <summary>
        /// شماره سیستمی زیر سیستم
        /// </summary>
        public int? SubSystemId { get; set; }

        /// <summary>
        /// شماره سیستمی پیام
        /// </summary>
        public int? SystemMessageId { get; set; }

        /// <summary>
        /// کلید خارجی
        /// </summary>
        public long? FnKeyId { get; set; }

        /// <summary>
        /// شماره موبایل
        /// </summary>
        public long MobileNumber { get; set; }

        /// <summary>
        /// نام کاربری فرستنده
        /// </summary>
        public string FromUserName { get; set; }

        /// <summary>
        /// نام کاربری گیرنده
        /// </summary>
        public string ToUserName { get; set; }

        /// <summary>
        /// شماره پلاک
        /// </summary>
        public int? PlateNo { get; set; }

        /// <summary>
        /// کدملی
        /// </summary>
        public string NationalCode { get; set; }

        /// <summary>
        /// شماره شناسنامه
        /// </summary>
        public string NationalId { get; set; }

        /// <summary>
        /// متن پیام
        /// </summary>
        public string MessageBody { get; set; }

        /// <summary>
        /// اطلاعات تکمیلی
        /// </summary>
        public string ExtraInfo { get; set; }

        /// <summary>
        ///  با هدر
        /// </summary>
        public bool? WithHeader { get; set; }

        /// <summary>
        /// با رفرنس
        /// </summary>
        public bool? WithRef { get; set; }

        /// <summary>
        /// شماره شناسایی فرستنده
        /// </summary>
        public long? FromUserId { get; set; }

        /// <summary>
        /// شماره شناسایی گیرنده
        /// </summary>
        public long? ToUserId { get; set; }

        /// <summary>
        /// شماره شناسایی جاب
        /// </summary>
        public long? JobId { get; set; }

        /// <summary>
        /// آیا در همان روز پیام تکراری قبلا ارسال شده است
        /// </summary>
        public bool? IsResendToday { get; set; }
        #endregion
    }
}
