/*
 * Stores one driver-and-vehicle detail record as flat settable properties. It holds the plate as
 * four int parts, free-zone plate fields, status strings and identifying codes. It also holds
 * JsonResult, RequestMethod and URL strings.
 */
using System;
namespace Elrarel.Web.DAL
{

    public class CartableDriversVehiclesDetails
    {
        public long Id { get; set; }
        /// <summary>
        /// ModifyDateStr is a string kept beside the DateTime ModifyDate; nothing here parses one
        /// into the other or keeps them equal.
        /// </summary>
        public string ModifyDateStr { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public Nullable<int> IrcarTagPart1 { get; set; }
        public Nullable<int> IrcarTagPart2 { get; set; }
        public Nullable<int> IrcarTagPart3 { get; set; }
        public Nullable<int> IrcarTagPart4 { get; set; }
        public string FreeZoneCarTag { get; set; }
        public string FreeZoneId { get; set; }
        public string FreeZoneTwoDigit { get; set; }
        public Nullable<bool> HasFreeZoneCarTag { get; set; }
        public string Status { get; set; }
        public string LicenceStatus { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public Nullable<int> VehicleLicenseId { get; set; }
        public string VehicleNationalCodeId { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string JsonResult { get; set; }
        public string RequestMethod { get; set; }
        public string URL { get; set; }
        public string DriverNationalCode { get; set; }
        public Nullable<int> DriverLicenseId { get; set; }
        public string CodeMapper { get; set; }
        public Nullable<System.DateTime> ElrarelCreatedDate { get; set; }
    }
}
