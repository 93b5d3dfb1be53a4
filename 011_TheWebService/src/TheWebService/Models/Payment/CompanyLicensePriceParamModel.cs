namespace Elrarel.Models.Payment
{
    /// <summary>
    /// مدلی برای دریافت پارامتر های محاسبه قیمت امحای شرکتها
    /// </summary>
    public class CompanyLicensePriceParamModel
    {
        #region مشخصات مدل
        /// <summary>
        /// شماره شناسایی امحای شرکت
        /// </summary>
        public int companyLicensingId { get; set; }

        /// <summary>
        /// شماره شناسایی دوره زمانی
        /// </summary>
        public int PeriodId { get; set; }
        #endregion
    }
}
