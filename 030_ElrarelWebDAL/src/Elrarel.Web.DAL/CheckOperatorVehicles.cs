/*
 * Records one vehicle check: the plate and image references a service returned, with their
 * confidence rates, plus the locally stored image, the vehicle type and usage, and who checked it
 * and when. It holds data only.
 */
using System;

namespace Elrarel.Web.DAL
{
    
    
public class CheckOperatorVehicles {
    
    public long Id {get; set;}    
    
    public Nullable<System.DateTime> CreateDate {get; set;}    
    
    public Nullable<int> PlateNo {get; set;}    
    
    public Nullable<long> ServiceId {get; set;}    
    
    public Nullable<long> ServiceImageId {get; set;}    
    
    public string ServiceImagePath {get; set;}    
    
    public Nullable<long> ServiceImagePlateId {get; set;}    
    
    public string ServiceImagePlatePath {get; set;}    
    
    /// <summary>
    /// Null means no rate was given, which is distinct from 0, and nothing here limits the range.
    /// ServiceVehicleTypeRate works the same way.
    /// </summary>
    public Nullable<int> ServiceOcrRate {get; set;}    
    
    /// <summary>
    /// Kept beside PlateNo without any comparison, so the class does not check that the two plate
    /// numbers match.
    /// </summary>
    public Nullable<int> ServicePlateNo {get; set;}    
    
    public Nullable<int> ServiceVehicleTypeRate {get; set;}    
    
    public Nullable<int> ServiceVehicleTypeId {get; set;}    
    
    public string LocalImagePath {get; set;}    
    
    public Nullable<int> CarUsageId {get; set;}    
    
    public Nullable<int> VehicleTypeId {get; set;}    
    
    public Nullable<System.DateTime> TrafficDate {get; set;}    
    
    public string CheckedByUserName {get; set;}    
    
    public Nullable<int> CheckedByUserId {get; set;}    
    
    public Nullable<System.DateTime> CheckedDate {get; set;}    
    
    public Nullable<int> ClientTypeId {get; set;}    
    
    public Nullable<bool> HasUtcmsProfile {get; set;}    
    
    public Nullable<int> UtcmsLicenseId {get; set;}    
    
    public Nullable<int> DevCode {get; set;}    
    
    public string DevDesc {get; set;}    
    
    public string CodeMapper {get; set;}    
}

}
