/*
 * Extends the driver licensing view row with an int Price and a driving license string.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class vwDriverLicensingWithConstTablesAndPriceModel : Elrarel.Web.DAL.vwDriverLicensingWithConstTables
    {
        public int Price { get; set; }
        public string DrivingLicense { get; set; }
    }
}
