/*
 * Links a vehicle to a company with a required VehicleId and CompanyId. It also holds dates for
 * creation, acceptance, rejection and each kind of deletion, plus validity, deletion and update
 * flags.
 */
using System;
namespace Elrarel.Web.DAL
{
    
    
public class CompanyVehicles {
    
    public int CompanyVehicleId {get; set;}    
    
    public int VehicleId {get; set;}    
    
    public int CompanyId {get; set;}    
    
    public Nullable<System.DateTime> CreateDate {get; set;}    
    
    public Nullable<System.DateTime> AcceptedDate {get; set;}    
    
    public Nullable<System.DateTime> RejectedDate {get; set;}    
    
    public Nullable<System.DateTime> DeletedByHolderDate {get; set;}    
    
    public string Description {get; set;}    
    
    public Nullable<System.DateTime> DeletedByNavyDate {get; set;}    
    
    public Nullable<System.DateTime> DeletedByAdminDate {get; set;}    
    
    /// <summary>
    /// Separate from IsDeleted and the deletion dates, and the class derives none of them from
    /// another, so they can disagree.
    /// </summary>
    public Nullable<bool> IsValid {get; set;}    
    
    public Nullable<bool> IsDeleted {get; set;}    
    
    public Nullable<bool> IsUtcmsUpdated {get; set;}    
    
    public Nullable<System.DateTime> UtcmsCheckdDate {get; set;}    
    
    public string CodeMapper {get; set;}    
}

}
