using Elrarel.Utcms.Models;
using Elrarel.Web.DAL;

namespace Elrarel.Models.Payment
{
    /// <summary>
    /// مدلی  برای دریافت پارامتر های محاسبه قیمت امحای رانندگان
    /// </summary>
    public class DriverLicensePriceParamModel
    {
        #region مشخصات مدل

        /// <summary>
        /// مشخصات امحا
        /// </summary>
        public vwDriverLicensing Lic { get; set; }

        /// <summary>
        /// مشخصات استعلام 
        /// </summary>
        public LicenseInquiryResult DriverInquiryResult { get; set; } 
        #endregion
    }
}
