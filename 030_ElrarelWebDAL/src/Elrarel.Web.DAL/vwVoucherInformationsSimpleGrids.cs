/*
 * Holds a voucher row with its id, plate, date and company, the user names of company, vehicle,
 * driver and requester, state and payment, SipaadFull results, the weighbridge id, the
 * registration date parts and usage and goods titles.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class vwVoucherInformationsSimpleGrids
    {
        public int VoucherInformationId { get; set; }
        public int PlateNo { get; set; }
        public System.DateTime VoucherDate { get; set; }
        /// <summary>
        /// CompanyId is a non-nullable int here, while vwVoucherInformations carries it as
        /// nullable, so a missing company reads as 0 in this type.
        /// </summary>
        public int CompanyId { get; set; }
        public string CompanyUserName { get; set; }
        public string VehicleUserName { get; set; }
        public string DriverUserName { get; set; }
        public string ClientTypeTitle { get; set; }
        public string CarCategoryTitle { get; set; }
        public string VehicleFriendlyUsageName { get; set; }
        public string RequestedByUserName { get; set; }
        public Nullable<int> VoucherStateId { get; set; }
        public string VoucherStateTitle { get; set; }
        public string SipaadFullTrackCode { get; set; }
        public Nullable<System.DateTime> SipaadFullSentDate { get; set; }
        public string RequestedBy_OfficeUsername { get; set; }
        public Nullable<bool> IsPaid { get; set; }
        public Nullable<int> WeighbridgeId { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public string SipaadFullErrDesc { get; set; }
        public string MISPlate { get; set; }
        /// <summary>
        /// HasSrcDst is a nullable bool, so null is a third state beside true and false.
        /// </summary>
        public Nullable<bool> HasSrcDst { get; set; }
        public string DriverNationalCode { get; set; }
        public string CarUsageTitle { get; set; }
        public string VoucherGoodTitle { get; set; }
    }
}
