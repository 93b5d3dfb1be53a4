/*
 * Lookup of education degrees with a title, a nullable Sequence number, a creation date, and
 * active and deleted flags.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class EducationDegrees
{

    public int EducationDegreeId { get; set; }

    public string Title { get; set; }

    public Nullable<int> Sequence { get; set; }

    public Nullable<System.DateTime> CreationDate { get; set; }

    public Nullable<bool> IsActive { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
