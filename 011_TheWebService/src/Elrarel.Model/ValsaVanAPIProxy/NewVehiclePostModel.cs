/*
 * Holds a user identifier, VIN and plate, all strings with lowercase property names.
 */
using System.Web;

namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class NewVehiclePostModel
    {
        public string userIdentifier { get; set; }
        public string vin { get; set; }
        public string plate { get; set; }
    }
}
