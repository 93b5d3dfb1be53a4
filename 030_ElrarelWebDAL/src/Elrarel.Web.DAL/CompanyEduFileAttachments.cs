/*
 * Links a CompanyManagerId key to an optional CompanyId, with a nullable deletion flag and a
 * mapper string.
 */
using System;
namespace Elrarel.Web.DAL
{
    
    
public class CompanyEduFileAttachments {
    
    public int CompanyManagerId {get; set;}    
    
    public Nullable<int> CompanyId {get; set;}    
    
    public Nullable<bool> IsDeleted {get; set;}    
    
    public string CodeMapper {get; set;}    
}

}
