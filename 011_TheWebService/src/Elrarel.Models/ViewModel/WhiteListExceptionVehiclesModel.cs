/*
 * Links a white-list exception to a vehicle; here VehicleId is a string, not an int.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class WhiteListExceptionVehiclesModel
    {
        public int WhiteListExceptionId { get; set; }
        public string OrderNumber { get; set; }
        public string VehicleId { get; set; }
        public string PlaqueNo { get; set; }
        public string VIN { get; set; }
    }
}
