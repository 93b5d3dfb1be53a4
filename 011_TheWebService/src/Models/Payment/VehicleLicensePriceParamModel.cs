using Elrarel.Utcms.Models;
using Elrarel.Web.DAL;

namespace Elrarel.Models.Payment
{
    /// <summary>
    ///مدلی دریافت داده های محاسبه هزینه امحای خودروها
    /// </summary>
    public class VehicleLicensePriceParamModel
    {
		#region مشخصات مدل
		/// <summary>
		/// مشخصات امحا
		/// </summary>
		public Licensing Licesning { get; set; }

        /// <summary>
        /// مشخصات استعلام از سامانه اعلان
        /// </summary>
        public LicenseInquiryResult VehicleInquiryResult { get; set; } 
		#endregion
	}
}
