namespace Elrarel.Vouchers.Models
{
    /// <summary>آنچه VoucherService.validateRequest از پروانه خودرو، شرکت و راننده یافته و SaveAsync در باربرگ ثبت می کند</summary>
    public class VoucherValidateResultModel
    {
        public int CompanyId { get; set; }
        public int VehicleId { get; set; }
        public int DriverId { get; set; }
        public string DriverMobileNumber { get; set; }
        public string DriverUserName { get; set; }
        public int CarUsageId { get; set; }
        public int CarCategoryId { get; set; }
        public int LicensingId { get; set; }
        public string VehicleOwnerCellPhone { get; set; }
        public string VehicleOwnerUserName { get; set; }
        public string RequestByNationalCode { get; set; }
    }
}
