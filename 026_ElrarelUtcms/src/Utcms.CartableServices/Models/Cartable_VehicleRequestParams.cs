/*
 * Request body that CartableVehiclesService serializes to JSON and posts. The same type, with
 * Password set to null, is what it writes to the log.
 */
namespace Elrarel.Utcms.CartableServices.Models
{
    /// <summary>پارامترهای درخواست پروانه خودرو از سرویس کارتابل سازمان بار</summary>
    public class Cartable_VehicleRequestParams
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string CodeMapper { get; set; }
        public int LicenseId { get; set; }
        public int PlateNo { get; set; }
        public bool WithSymfaInsurance { get; set; }
        public bool WithDrivers { get; set; }
        public bool WithSipaad { get; set; }
        public string NationalCodeId { get; set; }
    }
}
