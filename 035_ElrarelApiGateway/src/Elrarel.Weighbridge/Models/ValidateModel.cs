namespace Elrarel.Weighbridge.Models
{
    /// <summary>What WeighbridgeService.validateRequest found for a weighing: the vehicle, company, driver and licence it belongs to.</summary>
    public class ValidateModel
    {
        public int? VehicleId { get; set; }
        public int? CompanyId { get; set; }
        public int? DriverId { get; set; }
        public int? LicensingId { get; set; }
    }
}
