/*
 * City lookup row: an integer key, a title, a nullable StateId link, a separate text code and a
 * deletion flag.
 */
using System;
namespace Elrarel.Web.DAL
{
    
    
public class Cities {
    
    public int CityId {get; set;}    
    
    public string Title {get; set;}    
    
    public Nullable<int> StateId {get; set;}    
    
    public string NewCode {get; set;}    
    
    public Nullable<bool> IsDeleted {get; set;}    
    
    public string CodeMapper {get; set;}    
}

}
