/*
 * A flat record of a vehicle entry with no behavior: its own plate and type values, the
 * service-side readings next to them, the check details, and lookup titles, each in an
 * auto-property that callers read and write directly. Apart from Id, every value type is wrapped
 * in Nullable, so an absent value reads as null rather than as a default.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Elrarel.Web.DAL
{
    public class vwCheckOperatorVehiclesList
    {
        /// <summary>
        /// Id is the only non-nullable member, so an instance whose Id was never assigned reports 0
        /// here, not null.
        /// </summary>
        public long Id { get; set; }
        public System.Nullable<System.DateTime> CreateDate { get; set; }
        public System.Nullable<int> PlateNo { get; set; }
        public string MISPlate { get; set; }
        public System.Nullable<long> ServiceId { get; set; }
        public System.Nullable<long> ServiceImageId { get; set; }
        public string ServiceImagePath { get; set; }
        public System.Nullable<long> ServiceImagePlateId { get; set; }
        public string ServiceImagePlatePath { get; set; }
        public System.Nullable<int> ServiceOcrRate { get; set; }
        /// <summary>
        /// The Service-prefixed plate, plate string and vehicle type members have the same types as
        /// PlateNo, MISPlate and VehicleTypeId above; the class neither compares nor reconciles the
        /// two sets.
        /// </summary>
        public System.Nullable<int> ServicePlateNo { get; set; }
        public string ServiceMISPlate { get; set; }
        public System.Nullable<int> ServiceVehicleTypeRate { get; set; }
        public System.Nullable<int> ServiceVehicleTypeId { get; set; }
        public string LocalImagePath { get; set; }
        public System.Nullable<int> CarUsageId { get; set; }
        public System.Nullable<int> VehicleTypeId { get; set; }
        public System.Nullable<System.DateTime> TrafficDate { get; set; }
        public string CheckedByUserName { get; set; }
        public System.Nullable<int> CheckedByUserId { get; set; }
        public System.Nullable<System.DateTime> CheckedDate { get; set; }
        public System.Nullable<int> ClientTypeId { get; set; }
        public System.Nullable<bool> HasUtcmsProfile { get; set; }
        public System.Nullable<int> UtcmsLicenseId { get; set; }
        public System.Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public string VehicleTypeTitle { get; set; }
        public string ServiceVehicleTypeTitle { get; set; }
        public string CarUsageTitle { get; set; }
        public string OperationStatusTitle { get; set; }
        public string ClientTypesClientTypeTitle { get; set; }
    }
}
