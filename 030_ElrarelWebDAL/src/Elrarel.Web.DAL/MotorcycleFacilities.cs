/*
 * Describes one motorcycle facility by Title and Description, with IsActive and IsDeleted flags.
 * It also stores a creation date and registration year, month and day.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class MotorcycleFacilities
{

    public  int MotorcycleFacilitiesId { get; set; }

    public  string Title { get; set; }

    public  string Description { get; set; }

    public  Nullable<bool> IsActive { get; set; }

    public  Nullable<int> RegYear { get; set; }

    public  Nullable<int> RegMonth { get; set; }

    public  Nullable<int> RegDay { get; set; }

    public  Nullable<System.DateTime> CreateDate { get; set; }

    public  Nullable<bool> IsDeleted { get; set; }

    public  string CodeMapper { get; set; }

}

}
