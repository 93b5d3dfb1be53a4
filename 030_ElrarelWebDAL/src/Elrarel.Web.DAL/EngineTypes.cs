/*
 * Plain engine type record; IsDeleted can be null as well as true or false.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class EngineTypes
{

    public int EngineTypeId { get; set; }

    public string Title { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
