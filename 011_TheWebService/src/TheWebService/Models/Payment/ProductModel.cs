using System;

namespace Elrarel.Models.Payment
{
    /// <summary>
    /// مدلی برای محصولات
    /// </summary>
    public class ProductModel
    {
        #region مشخصات مدل

        /// <summary>
        /// شماره شناسایی محصول
        /// </summary>
        public int ProductId { get; set; }

        /// <summary>
        /// شماره شناسایی نوع محصول
        /// </summary>
        public int? ProductTypeId { get; set; }

        /// <summary>
        /// عنوان محصول
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// مبلغ محصول
        /// </summary>
        public int? Amount { get; set; }

        /// <summary>
        ///آیا بازه زمان اعتبار دار است
        /// </summary>
        public DateTime? ValidFrom { get; set; }

        /// <summary>
        /// آیا بازه زمان اعتبار دار است
        /// </summary>
        public DateTime? ValidTo { get; set; }

        /// <summary>
        /// آیا فعال است
        /// </summary>
        public bool? IsActive { get; set; }

        /// <summary>
        /// شماره شناسایی نوع خودرو سواری یا وانت  تاکسی پژویی
        /// </summary>
        public int? CarCategoryId { get; set; }

        /// <summary>
        /// شماره شناسایی درجه شرکت
        /// </summary>
        public int? CompanyGradeId { get; set; }

        /// <summary>
        /// شماره شناسایی نوع ناوگان
        /// </summary>
        public int? DriverFleetTypeId { get; set; }
        public int? IsNewStateId { get; set; }
        #endregion
    }
}
