/*
 * Company activity type lookup row with a key, a title, a nullable Sequence number, a deletion
 * flag and a mapper string.
 */
using System;
namespace Elrarel.Web.DAL
{
    
    
public class CompanyActivityTypes {
    
    public int CompanyActivityTypeId {get; set;}    
    
    public string Title {get; set;}    
    
    public Nullable<int> Sequence {get; set;}    
    
    public Nullable<bool> IsDeleted {get; set;}    
    
    public string CodeMapper {get; set;}    
}

}
