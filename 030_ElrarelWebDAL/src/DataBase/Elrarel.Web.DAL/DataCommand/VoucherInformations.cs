/*
 * Data class for one voucher, with the vehicle and company, the sender, goods weight, packing and
 * count, time slots, the driver and a split registration date. It also holds cargo insurance and
 * price, sender coordinates and a weighbridge id. Results of the full and daily Sipaad sends sit
 * alongside payment, transaction and Guid fields.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VoucherInformations
    {
        public int VoucherInformationId { get; set; }
        /// <summary>
        /// PlateNo, VoucherDate, CompanyId and VehicleId are non-nullable, so every record carries
        /// them. When left unset they default to 0 and DateTime.MinValue.
        /// </summary>
        public int PlateNo { get; set; }
        public System.DateTime VoucherDate { get; set; }
        public int CompanyId { get; set; }
        public int VehicleId { get; set; }
        /// <summary>
        /// Fields ending in ID or Id are plain nullable integers. This class carries no linked
        /// objects for them.
        /// </summary>
        public Nullable<int> SenderStreetID { get; set; }
        public string SenderName { get; set; }
        public Nullable<int> ClientTypeId { get; set; }
        public string SenderNationalCode { get; set; }
        public Nullable<int> GoodsWeightID { get; set; }
        public Nullable<int> GoodsPackingID { get; set; }
        public Nullable<int> GoodsPackageCount { get; set; }
        public Nullable<int> SenderRegionID { get; set; }
        public Nullable<int> SenderTypeID { get; set; }
        public Nullable<int> StartTimeID { get; set; }
        public Nullable<int> EndTimeID { get; set; }
        public string RequestedByUserName { get; set; }
        public Nullable<int> DriverID { get; set; }
        public Nullable<int> GoodsTypeID { get; set; }
        /// <summary>
        /// The registration date is kept as three separate nullable integers, so year, month or day
        /// can each be missing on its own.
        /// </summary>
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public string SenderMobile { get; set; }
        public string SenderPhone { get; set; }
        public string SenderAddress { get; set; }
        public string SenderPostalCode { get; set; }
        public string DriverPhoneNumber { get; set; }
        public Nullable<int> PlateTypeId { get; set; }
        public Nullable<int> VoucherStateId { get; set; }
        /// <summary>
        /// Cargo prices are nullable int, so they hold whole numbers up to int.MaxValue, which is
        /// 2,147,483,647.
        /// </summary>
        public Nullable<int> CargoInsurancePrice { get; set; }
        public Nullable<bool> CargoInsuranceState { get; set; }
        public Nullable<int> CargoPrice { get; set; }
        public Nullable<int> CargoType { get; set; }
        public string DriverNationalCode { get; set; }
        /// <summary>
        /// The full and daily Sipaad results each have their own sent date, error code, error
        /// description and track code fields.
        /// </summary>
        public Nullable<int> SipaadFullErrorCode { get; set; }
        public Nullable<System.DateTime> SipaadFullSentDate { get; set; }
        /// <summary>
        /// Sender coordinates are decimals, unlike the double coordinates in VoucherTracking.
        /// </summary>
        public Nullable<decimal> SenderLat { get; set; }
        public Nullable<decimal> SenderLong { get; set; }
        public Nullable<int> WeighbridgeId { get; set; }
        public string SipaadFullErrDesc { get; set; }
        public string SipaadFullTrackCode { get; set; }
        public Nullable<System.DateTime> SipaadDailySentDate { get; set; }
        public Nullable<int> SipaadDailyErrCode { get; set; }
        public string SipaadDailyErrorDesc { get; set; }
        public string SipaadDailyTrackCode { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        /// <summary>
        /// TransactionId is a long, so it can exceed the int range used by the other ids.
        /// </summary>
        public Nullable<long> TransactionId { get; set; }
        public Nullable<bool> IsPaid { get; set; }
        /// <summary>
        /// Nothing here generates VoucherGuid, so it stays null until it is assigned.
        /// </summary>
        public Nullable<System.Guid> VoucherGuid { get; set; }
        public string VoucherErrorDesc { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> CarCategoryId { get; set; }
        public Nullable<int> CarUsageId { get; set; }
        public Nullable<int> LicensingId { get; set; }
        public string CodeMapper { get; set; }
    }
}
