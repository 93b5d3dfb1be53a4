using System;

namespace Elrarel.Models.ServiceManager
{
    /// <summary>
    ///  مدل ثبت، ویرایش و حذف اطلاعات مربوط به جابهای سرویس منیجر
    /// </summary>
    public class ServiceManagerLogModel
    {
        #region مشخصات مدل

        /// <summary>
        /// شناسه جاب
        /// </summary>
        public Nullable<long> JobId { get; set; }

        /// <summary>
        /// نام جاب
        /// </summary>
        public string JobName { get; set; }

        /// <summary>
        /// تاریخ / زمان اجرای جاب
        /// </summary>
        public Nullable<DateTime> JobCreateDateTime { get; set; }

        /// <summary>
        /// نوع جاب
        /// </summary>
        public string JobType { get; set; }
        #endregion
    }
}
