namespace Elrarel.Utcms.CartableServices.Models
{
    /// <summary>پاسخ سرویس کارتابل سازمان بار: جزئیات پروانه که از پایگاه داده کارتابل خوانده شده</summary>
    public class Cartable_VehicleLicenseDbResponseModel : Elrarel.Models.UTCMS.Cartable.UtcmsResponseModel
    {
        public Cartable_VehicleLicenseFullDetailsModel Obj { get; set; }
    }
}
