namespace Elrarel.Utcms.CartableServices.Models
{
    /// <summary>پارامترهای درخواست پروانه اشتغال راننده از سرویس کارتابل سازمان بار</summary>
    public class Cartable_DriverRequestParams
    {
        public bool IsRequest { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string CodeMapper { get; set; }
        public int DriverRequestId { get; set; }
        public bool WithVehicles { get; set; }
        public string NationalCode { get; set; }
    }
}
