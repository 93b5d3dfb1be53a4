/*
 * Company grade lookup row: an integer key, a title, a nullable deletion flag and a mapper string.
 */
using System;
namespace Elrarel.Web.DAL
{
    
    
public class CompanyGrades {
    
    public int CompanyGradeId {get; set;}    
    
    public string Title {get; set;}    
    
    public Nullable<bool> IsDeleted {get; set;}    
    
    public string CodeMapper {get; set;}    
}

}
