namespace Elrarel.Weighbridge.Models
{
    /// <summary>An overload fine as the operator enters it; OverloadService maps it onto DAL OverLoads by name.</summary>
    public class OverloadModel
    {
        public int? VehicleId { get; set; }
        public int? PlateNo { get; set; }
        public string Vin { get; set; }
        public int? OverWeight { get; set; }
        public int? Amount { get; set; }
        public string Street { get; set; }
        public string GoodsKind { get; set; }
        public string Description { get; set; }
        public string OwnerUserName { get; set; }
        public string DriverUserName { get; set; }
    }
}
