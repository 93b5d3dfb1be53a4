/*
 * Holds one overload record for a vehicle. It carries an int key and a nullable GUID, the vehicle
 * as id, plate and VIN, the weight and amount, payment state, and three user names as plain
 * strings. RegYear, RegMonth and RegDay hold the date as separate nullable parts beside
 * CreateDate, and nothing checks them against each other.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class OverLoads
    {
        public int OverloadId { get; set; }
        /// <summary>
        /// The GUID is a second identifier beside the int key. It is nullable, so a row can exist
        /// without one.
        /// </summary>
        public Guid? OverloadGUID { get; set; }
        public int? OverLoadStatusId { get; set; }
        public int? VehicleId { get; set; }
        public int? PlateNo { get; set; }
        public string Vin { get; set; }
        public int? OverWeight { get; set; }
        /// <summary>
        /// Amount is an int?, so the largest value it can hold is 2,147,483,647.
        /// </summary>
        public int? Amount { get; set; }
        /// <summary>
        /// The flag is named IsPaid here but IsPayed on OverloadInvoice, so name-based mapping
        /// between the two will not pair them.
        /// </summary>
        public bool? IsPaid { get; set; }
        public long? TransactionId { get; set; }
        public string Street { get; set; }
        public string GoodsKind { get; set; }
        public string Description { get; set; }
        public string OwnerUserName { get; set; }
        public string RequestByUserName { get; set; }
        public string DriverUserName { get; set; }
        public DateTime? CreateDate { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
