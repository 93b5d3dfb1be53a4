/*
 * Defines a location category with a title, an IconClass string and the GeoLocations that belong
 * to it.
 */
namespace Elrarel.Web.DAL
{
    using System.Collections.Generic;
    
public class GeoLocationCategories
{

    public GeoLocationCategories()
    {

        // Starts empty, so locations can be added without a null check.
        this.GeoLocations = new HashSet<GeoLocations>();

    }


    public long LocationCategoryId { get; set; }

    public string Title { get; set; }

    public string IconClass { get; set; }

    public string CodeMapper { get; set; }



    public virtual ICollection<GeoLocations> GeoLocations { get; set; }

}

}
