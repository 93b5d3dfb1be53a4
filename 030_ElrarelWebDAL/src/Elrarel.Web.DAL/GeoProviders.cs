/*
 * Names a geo provider by integer id, Title and CodeMapper. Its GeoLocations collection starts
 * empty in the constructor.
 */
namespace Elrarel.Web.DAL
{
    using System.Collections.Generic;
    
public class GeoProviders
{

    public GeoProviders()
    {

        this.GeoLocations = new HashSet<GeoLocations>();

    }


    public  int GeoProviderId { get; set; }

    public  string Title { get; set; }

    public  string CodeMapper { get; set; }



    public virtual ICollection<GeoLocations> GeoLocations { get; set; }

}

}
