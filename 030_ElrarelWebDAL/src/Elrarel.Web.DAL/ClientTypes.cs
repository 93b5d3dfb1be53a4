/*
 * Client type lookup row with an integer key, a title, a nullable deletion flag and a mapper
 * string.
 */
using System;
namespace Elrarel.Web.DAL
{
    
    
public class ClientTypes {
    
    public int ClientTypeId {get; set;}    
    
    public string Title {get; set;}    
    
    public Nullable<bool> IsDeleted {get; set;}    
    
    public string CodeMapper {get; set;}    
}

}
