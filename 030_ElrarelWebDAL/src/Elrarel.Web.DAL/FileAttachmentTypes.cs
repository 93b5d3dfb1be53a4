/*
 * Lookup of attachment types, each with an EnumDesc string, a description and a deleted flag.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class FileAttachmentTypes
{

    public int FileAttachmentTypeId { get; set; }

    public string EnumDesc { get; set; }

    public string Description { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
