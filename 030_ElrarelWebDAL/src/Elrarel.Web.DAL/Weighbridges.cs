/*
 * Holds one weighing record: the reading, the vehicle and driver it was taken for, origin and
 * destination, and links to a center, a vehicle class and a carry type. Each link appears twice,
 * as a nullable id and as a navigation property. These auto-property setters do not keep the two
 * in step, so code that sets one side has to set the other itself.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class Weighbridges
    {
        public int WeighbridgeId { get; set; }
        /// <summary>
        /// Nullable, so a record may carry no GUID; any lookup by it has to handle null.
        /// </summary>
        public Nullable<System.Guid> WeighbridgeGUID { get; set; }
        public Nullable<int> CenterWeighingCode { get; set; }
        public Nullable<System.DateTime> WeighingDateTime { get; set; }
        public Nullable<int> VehicleClassId { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public string DriverName { get; set; }
        public string DriverNationalCode { get; set; }
        public string CompanyName { get; set; }
        public string DriverMobileNumber { get; set; }
        /// <summary>
        /// TotalWeight, Overload and ViolatingWeight are separate settable values; nothing here
        /// computes Overload or ViolatingWeight from TotalWeight, so they can disagree.
        /// </summary>
        public Nullable<int> TotalWeight { get; set; }
        public Nullable<int> WeighbridgeCarryTypeId { get; set; }
        public string OriginAddress { get; set; }
        public string DestinationAddress { get; set; }
        /// <summary>
        /// OriginPoint and DestinationPoint are independent of the OriginLat/OriginLong and
        /// DestinationLat/DestinationLong pairs further down.
        /// </summary>
        public Nullable<decimal> OriginPoint { get; set; }
        public Nullable<decimal> DestinationPoint { get; set; }
        public Nullable<int> Overload { get; set; }
        /// <summary>
        /// A nullable bool has three states; ViolatingWeight == true treats null as false, while
        /// ViolatingWeight.Value throws when it is null.
        /// </summary>
        public Nullable<bool> ViolatingWeight { get; set; }
        public string Vin { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        /// <summary>
        /// RegYear, RegMonth and RegDay are three separate ints beside CreateDate, and nothing here
        /// keeps them consistent with it.
        /// </summary>
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public string RequestByUser { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<int> CenterWeighingId { get; set; }
        public Nullable<int> CompanyId { get; set; }
        public Nullable<int> LicensingId { get; set; }
        public Nullable<int> DriverId { get; set; }
        public Nullable<decimal> OriginLat { get; set; }
        public Nullable<decimal> OriginLong { get; set; }
        public Nullable<decimal> DestinationLat { get; set; }
        public Nullable<decimal> DestinationLong { get; set; }
        public Nullable<int> VehicleId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    
        /// <summary>
        /// Virtual, so a derived type may override them; each can be null while its matching id is
        /// set, or the reverse.
        /// </summary>
        public virtual CenterWeighing CenterWeighing { get; set; }
        public virtual VehicleClasses VehicleClasses { get; set; }
        public virtual WeighbridgeCarryTypes WeighbridgeCarryTypes { get; set; }
    }
}
