/*
 * Flattens one voucher with nearly everything attached to it: sender and receiver identity,
 * region, street and coordinates, goods and cargo details, driver, company, owner and vehicle
 * fields, state and payment flag. It also holds the SipaadFull and SipaadDaily result groups, each
 * with a sent date, error code, error text and track code. Only VoucherInformationId, VoucherDate,
 * PlateNo and VehicleId are non-nullable value types; every other value may be absent and must be
 * checked before use.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwVoucherInformations
    {
        public string ClientTypeTitle { get; set; }
        public string EndTime { get; set; }
        public int VoucherInformationId { get; set; }
        public string SenderName { get; set; }
        public string SenderPhone { get; set; }
        public string SenderAddress { get; set; }
        public string SenderNationalCode { get; set; }
        public string SenderMobile { get; set; }
        public Nullable<int> EndTimeID { get; set; }
        public Nullable<int> SenderTypeID { get; set; }
        public Nullable<int> SenderStreetID { get; set; }
        public System.DateTime VoucherDate { get; set; }
        public int PlateNo { get; set; }
        public string DriverPhoneNumber { get; set; }
        public Nullable<int> ClientTypeId { get; set; }
        public Nullable<int> DriverID { get; set; }
        public string SenderPostalCode { get; set; }
        public Nullable<int> SenderRegionID { get; set; }
        /// <summary>
        /// Goods are given as ids for weight, type and packing plus a package count; of their
        /// titles, only GoodsTitle is present here.
        /// </summary>
        public Nullable<int> GoodsPackageCount { get; set; }
        public Nullable<int> GoodsWeightID { get; set; }
        public Nullable<int> GoodsTypeID { get; set; }
        public Nullable<int> GoodsPackingID { get; set; }
        public string StartTime { get; set; }
        public string RequestedByUserName { get; set; }
        public Nullable<int> StartTimeID { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> ReceiverRegionID { get; set; }
        public Nullable<int> ReceiverStreetID { get; set; }
        public Nullable<int> ReciverTypeID { get; set; }
        /// <summary>
        /// Coordinates are decimal, so they keep their base-10 digits exactly rather than being
        /// rounded to a binary float.
        /// </summary>
        public Nullable<decimal> ReceiverLat { get; set; }
        public Nullable<decimal> ReceiverLong { get; set; }
        public Nullable<decimal> SenderLat { get; set; }
        public Nullable<decimal> SenderLong { get; set; }
        public string DriverFullName { get; set; }
        public Nullable<int> CargoInsurancePrice { get; set; }
        public Nullable<bool> CargoInsuranceState { get; set; }
        public Nullable<int> CargoPrice { get; set; }
        public Nullable<int> CargoTypeId { get; set; }
        public Nullable<int> CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string CompanyUserName { get; set; }
        public string VoucherStateTitle { get; set; }
        public string DriverNationalCode { get; set; }
        /// <summary>
        /// The two result groups name their fields differently (SipaadFullErrorCode and
        /// SipaadFullErrDesc against SipaadDailyErrCode and SipaadDailyErrorDesc), so code for one
        /// cannot be reused for the other just by swapping the prefix.
        /// </summary>
        public Nullable<int> SipaadFullErrorCode { get; set; }
        public Nullable<System.DateTime> SipaadFullSentDate { get; set; }
        /// <summary>
        /// WeighbridgeId is a bare nullable int with no navigation property, so reaching the
        /// weighing record takes a separate lookup by this id.
        /// </summary>
        public Nullable<int> WeighbridgeId { get; set; }
        public string SipaadFullErrDesc { get; set; }
        public string SipaadFullTrackCode { get; set; }
        public Nullable<System.DateTime> SipaadDailySentDate { get; set; }
        public Nullable<int> SipaadDailyErrCode { get; set; }
        public string SipaadDailyErrorDesc { get; set; }
        public string SipaadDailyTrackCode { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        /// <summary>
        /// This property named System makes an expression beginning with System inside this class
        /// resolve to it; declarations like System.DateTime above are unaffected.
        /// </summary>
        public string System { get; set; }
        public string StyleTip { get; set; }
        public string Color { get; set; }
        public Nullable<int> Model { get; set; }
        public string CarUsageTitle { get; set; }
        public string OwnerName { get; set; }
        public string OwnerCellPhone { get; set; }
        public string OwnerUserName { get; set; }
        public string OwnerNationalCode { get; set; }
        public string MISPlate { get; set; }
        public int VehicleId { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<int> VoucherStateId { get; set; }
        public string CarCategoryTitle { get; set; }
        /// <summary>
        /// IsPaid == true treats null as not paid, while IsPaid.Value throws when it is null.
        /// </summary>
        public Nullable<bool> IsPaid { get; set; }
        public string RequestByFullName { get; set; }
        public string GoodsTitle { get; set; }
        public string UsageName { get; set; }
    }
}
