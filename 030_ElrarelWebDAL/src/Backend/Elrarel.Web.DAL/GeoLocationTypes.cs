/*
 * Describes a location type by integer id, Title and CodeMapper. Its GeoLocations collection
 * starts empty in the constructor.
 */
namespace Elrarel.Web.DAL
{
    using System.Collections.Generic;
    
public class GeoLocationTypes
{

    public GeoLocationTypes()
    {

        this.GeoLocations = new HashSet<GeoLocations>();

    }


    public  int LocationTypeId { get; set; }

    public  string Title { get; set; }

    public  string CodeMapper { get; set; }



    public virtual ICollection<GeoLocations> GeoLocations { get; set; }

}

}
