/*
 * Describes a weighing center and owns its set of weighbridges through a navigation collection.
 * The constructor fills that collection with an empty HashSet, so code can add weighbridges
 * straight after construction without a null check.
 */
using System;
using System.Collections.Generic;

namespace Elrarel.Web.DAL
{
    
    
public class CenterWeighing {
    
    public CenterWeighing()
    {
        // HashSet ignores an added item equal to one already present, judged by the element type's
        // Equals and GetHashCode.
        this.Weighbridges = new HashSet<Weighbridges>();
    }
    
    public int CenterWeighingId {get; set;}    
    
    public Nullable<System.Guid> CenterWeighingGUID {get; set;}    
    
    public Nullable<int> CenterWeighingCode {get; set;}    
    
    public string Name {get; set;}    
    
    public string Address {get; set;}    
    
    public Nullable<bool> IsActive {get; set;}    
    
    public Nullable<System.DateTime> CreateDate {get; set;}    
    
    public Nullable<int> RegYear {get; set;}    
    
    public Nullable<int> RegMonth {get; set;}    
    
    public Nullable<int> RegDay {get; set;}    
    
    public string RequestByUser {get; set;}    
    
    public Nullable<int> DevCode {get; set;}    
    
    public string DevDesc {get; set;}    
    
    public Nullable<bool> CompanyLicRequired {get; set;}    
    
    public string UserName {get; set;}    
    
    public Nullable<bool> IsDeleted {get; set;}    
    
    public string CodeMapper {get; set;}    
    
    /// <summary>
    /// Virtual, so a derived type can override it. The public setter can still replace the set the
    /// constructor created, or set it to null.
    /// </summary>
    public virtual ICollection<Weighbridges> Weighbridges {get; set;}
}

}
