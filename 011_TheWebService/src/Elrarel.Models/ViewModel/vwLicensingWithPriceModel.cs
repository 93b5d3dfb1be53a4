/*
 * Extends the vwLicensing row with an int Price.
 */
using Elrarel.Web.DAL;

namespace Elrarel.Web.Controllers.Model
{
    public class vwLicensingWithPriceModel :  vwLicensing
    {
        public int Price { get; set; }

    }
}
