/*
 * Declares an empty internal class and a model pairing an image string with a licensing id.
 */
using Elrarel.Utcms.Models;
using Elrarel.Web.Share.Models;
using System.Web;
using System.ComponentModel.DataAnnotations;
using Elrarel.Web.DAL;

namespace Elrarel.Web.PcPos.Models
{
    class VehicleLicModels
    {
    }


    public class VehicleTaxImageModel
    {
        public string Image { get; set; }
        public int LicensingId { get; set; }
    }
}
