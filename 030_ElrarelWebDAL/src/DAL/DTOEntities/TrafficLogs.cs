/*
 * Holds one traffic record: location ids, vehicle and person identifiers, source and destination
 * coordinates, distance and amount. It also holds two dates, each split into year, month and day
 * parts.
 */
#region

using System;

#endregion

namespace Elrarel.Web.DAL
{
    public class TrafficLogs
    {
        public int TrafficId { get; set; }
        public int? DeliveryId { get; set; }
        public int? ProvinceId { get; set; }
        public int? CityId { get; set; }
        public int? PlateNo { get; set; }
        public string Vin { get; set; }
        public string NationalCode { get; set; }
        public decimal? SourceLat { get; set; }
        public decimal? SourceLong { get; set; }
        public decimal? DestLat { get; set; }
        public decimal? DestLong { get; set; }
        public int? Distance { get; set; }
        public int? Amount { get; set; }
        public DateTime? TransactionDateTime { get; set; }
        public string RequestByUser { get; set; }
        public DateTime? CreateDate { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        /// <summary>
        /// Nothing here ties these parts to TransactionDateTime; whoever fills the row must set
        /// them to match it.
        /// </summary>
        public int? TransactionYear { get; set; }
        public int? TransactionMonth { get; set; }
        public int? TransactionDay { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        /// <summary>
        /// A member named System hides the System namespace inside this class, so code added here
        /// must write global::System.X for qualified names.
        /// </summary>
        public string System { get; set; }
        public string Tip { get; set; }
        public int? Model { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
