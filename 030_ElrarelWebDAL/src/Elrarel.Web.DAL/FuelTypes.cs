/*
 * Plain fuel type record: id, title, nullable IsDeleted flag and CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class FuelTypes
{

    public int FuelTypeId { get; set; }

    public string Title { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
