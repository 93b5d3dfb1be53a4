/*
 * Plain data holder for a car type: an integer key, a title, a nullable deletion flag and a mapper
 * string.
 */
using System;
namespace Elrarel.Web.DAL
{
    
    
public class CarTypes {
    
    public int CarTypeId {get; set;}    
    
    public string Title {get; set;}    
    
    public Nullable<bool> IsDeleted {get; set;}    
    
    public string CodeMapper {get; set;}    
}

}
