/*
 * Holds one pairing of a car type with an optional car tip, carrying both titles alongside the two
 * identifiers.
 */
using System;
namespace Elrarel.Web.DAL
{
    
    
public class CarTypeCarTips {
    
    public int CarTypeID {get; set;}    
    
    public Nullable<int> CarTipID {get; set;}    
    
    public string CarTipTitle {get; set;}    
    
    public string CarTypeTitle {get; set;}    
    
    public Nullable<bool> IsDeleted {get; set;}    
    
    public string CodeMapper {get; set;}    
}

}
