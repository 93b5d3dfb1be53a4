/*
 * Lookup of fleet types with a title, an optional Sequence number and a deleted flag.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class FleetTypes
{

    public int FleetTypeId { get; set; }

    public string Title { get; set; }

    public Nullable<int> Sequence { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
