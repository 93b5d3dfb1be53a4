/*
 * Plain fleet ownership type record with an id, title, nullable IsDeleted flag and CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class FleetOwnershipTypes
{

    public int FleetOwnershipTypeId { get; set; }

    public string Title { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
