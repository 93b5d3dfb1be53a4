#region

using System;

#endregion

namespace Elrarel.Web.DAL
{
    public class TrafficLicenses
    {
        public int TrafficLicenseId { get; set; }
        public Guid? TrafficLicenseGUID { get; set; }
        public int? ProductId { get; set; }
        public int ProductTypeId { get; set; }
        public int VehicleId { get; set; }
        public int? PlateNo { get; set; }
        public DateTime? RequestDate { get; set; }
        public string RequestBy { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public bool? IsPaid { get; set; }
        public DateTime? LicenseDate { get; set; }
        public int? LicenseStatusId { get; set; }
        public DateTime? LicenseValidDateFrom { get; set; }
        public DateTime? LicenseValidDateTo { get; set; }
        public int? CargoTypeId { get; set; }
        public string LastRejectDesc { get; set; }
        public DateTime? LastRejectDateTime { get; set; }
        public string LastRejectBy { get; set; }
        public int? CarCategoryId { get; set; }
        public string LicenseNumber { get; set; }
        public int? CargoWeight { get; set; }
        /// <summary>
        ///     موضوع درخواست وارد شده توسط مسئول بار
        /// </summary>
        public string CalcDescription { get; set; }
        /// <summary>
        ///     نتیجه محاسبه مبلغ بر اساس موضوع وارد شده
        /// </summary>
        public string CalcResultObject { get; set; }
        /// <summary>
        ///     آخرین اکشن ثبت شده در وزاری برای پذیرش
        /// </summary>
        public short? LastWorkFlowActionTypeId { get; set; }

        /// <summary>
        ///     این فیلد فقط در سمت کاربر پیاده سازی میشود1
        /// </summary>
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
