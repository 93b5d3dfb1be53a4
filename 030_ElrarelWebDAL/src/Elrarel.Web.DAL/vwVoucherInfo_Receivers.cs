/*
 * Flattens one voucher with its vehicle, owner, driver, time slot, cargo price and insurance, and
 * full sender and receiver details into one set of settable properties. VehicleId, PlateNo,
 * VoucherInformationId and VoucherDate are non-nullable, so they are always present and default to
 * 0 or DateTime.MinValue when not set.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwVoucherInfo_Receivers
    {
        /// <summary>
        /// Cargo prices are int, so they cannot exceed int.MaxValue, unlike the long Amount in
        /// vwVoucherInformationsSimple.
        /// </summary>
        public Nullable<int> CargoInsurancePrice { get; set; }
        public Nullable<bool> CargoInsuranceState { get; set; }
        public Nullable<int> CargoPrice { get; set; }
        public Nullable<int> CargoTypeId { get; set; }
        /// <summary>
        /// This property named System makes an expression beginning with System inside this class
        /// resolve to it; the type name System.DateTime below is unaffected.
        /// </summary>
        public string System { get; set; }
        public string MISPlate { get; set; }
        public string CarCategoryTitle { get; set; }
        /// <summary>
        /// VoucherRequestTime, StartTime and EndTime are strings while StartTimeID and EndTimeID
        /// are the matching ints; nothing here parses them or links them together.
        /// </summary>
        public string VoucherRequestTime { get; set; }
        public System.DateTime VoucherDate { get; set; }
        public string DriverPhoneNumber { get; set; }
        public Nullable<int> SenderRegionID { get; set; }
        public string OwnerCellPhone { get; set; }
        public Nullable<int> StartTimeID { get; set; }
        public Nullable<int> EndTimeID { get; set; }
        public string OwnerName { get; set; }
        public int VehicleId { get; set; }
        public int PlateNo { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string ClientType { get; set; }
        public Nullable<int> ReceiverRegionID { get; set; }
        public int VoucherInformationId { get; set; }
        public string RequestedByUserName { get; set; }
        public string OwnerUserName { get; set; }
        public Nullable<int> DriverID { get; set; }
        public Nullable<int> ClientTypeId { get; set; }
        public Nullable<int> SenderTypeID { get; set; }
        public Nullable<int> SenderStreetID { get; set; }
        public string SenderMobile { get; set; }
        public string SenderNationalCode { get; set; }
        public string SenderAddress { get; set; }
        public string SenderPhone { get; set; }
        public string SenderName { get; set; }
        public Nullable<int> ReciverTypeID { get; set; }
        public string ReceiverMobile { get; set; }
        public string ReceiverNationalCode { get; set; }
        public string ReceiverName { get; set; }
        public Nullable<int> ReceiverStreetID { get; set; }
        public string ReceiverPostalCode { get; set; }
        public string ReceiverAddress { get; set; }
    }
}
