using Elrarel.Web.DAL;
using System;
using System.Collections.Generic;

namespace Elrarel.Models.Payment
{
    /// <summary>
    /// مدلی برای نتایج محاسبه قیمت مجوزهای ترافیکی
    /// </summary>
    public class TrafficLicenseCalcResultModel
    {
        #region مشخصات مدل

        /// <summary>
        /// محصولات انتخاب شده
        /// </summary>
        public List<vwProductDetails> SelectedProducts { get; set; }

        /// <summary>
        /// قیمت محصولات
        /// </summary>
        public int Price { get; set; }

        /// <summary>
        ///توضیحات
        /// </summary>
        public string CalcDescription { get; set; }

        /// <summary>
        /// عنوان نوع بار
        /// </summary>
        public string CargoTypeTitle { get; set; }

        /// <summary>
        ///عنوان نوع مجوز ترافیکی
        /// </summary>
        public string TrafficLicenseTypeTitle { get; set; }

        /// <summary>
        /// نوع پلاک
        /// </summary>
        public string MisPlate { get; set; }

        /// <summary>
        /// نوع خودرو 
        /// </summary>
        public string CarCategoryTitle { get; set; }

        /// <summary>
        /// شروع اعتبار
        /// </summary>
        public DateTime LicenseDateFrom { get; set; }

        /// <summary>
        /// پایان اعتبار
        /// </summary>
        public DateTime LicenseDateTo { get; set; }

        /// <summary>
        /// متن اطلاعنیه تغییر تاریخ
        /// </summary>
        public string TargetDateChangedDesc { get; set; }

        /// <summary>
        /// آیا تاریخ مقصد تغییر کرده؟
        /// </summary>
        public bool IsTargetDateChanged { get; set; } 
        #endregion
    }
}
