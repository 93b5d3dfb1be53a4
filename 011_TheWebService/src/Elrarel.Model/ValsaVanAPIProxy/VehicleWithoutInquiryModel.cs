/*
 * Holds vehicle details, owner identity and a user identifier. Model and Plate are the only int
 * properties; all others, including InstallDate, are strings.
 */
namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class VehicleWithoutInquiryModel
    {
        public string FuelType { get; set; }
        public string Color { get; set; }
        public string SecondColor { get; set; }
        public int Model { get; set; }
        public string OwnerFistName { get; set; }
        public string OwnerLastName { get; set; }
        public string OwnerNationalCode { get; set; }
        public string MotorNo { get; set; }
        public string ChassisNo { get; set; }
        public string OwnerShCode { get; set; }
        public string OwnerFatherName { get; set; }
        public string InstallDate { get; set; }
        public string IssuePlace { get; set; }
        public string TypeVar { get; set; }
        public string SubUsage { get; set; }
        public string UserIdentifier { get; set; }
        public string Vin { get; set; }
        /// <summary>
        /// Plate is an int here, while PaymentDebtVmInModel keeps a plate as a long limited to nine
        /// digits.
        /// </summary>
        public int Plate { get; set; }
    }
}
