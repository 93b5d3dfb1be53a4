/*
 * Adds an integer Count to every member inherited from vwProductDetails, so one object carries
 * both.
 */
using Elrarel.Web.DAL;

namespace Elrarel.Models.Payment
{
    public class TrafficLicenseSelecedProductModel : vwProductDetails
    {
        #region مشخصات مدل
        /// <summary>
        /// تعداد
        /// </summary>
        public int Count { get; set; } 
        #endregion
    }
}
