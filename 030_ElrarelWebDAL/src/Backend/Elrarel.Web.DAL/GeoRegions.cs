/*
 * Describes a region by integer id and Title, with nullable ProvinceId and CityId keys. The
 * GeoLocations that belong to the region start as an empty set.
 */
namespace Elrarel.Web.DAL
{
    using System;
    using System.Collections.Generic;
    
public class GeoRegions
{

    public GeoRegions()
    {

        this.GeoLocations = new HashSet<GeoLocations>();

    }


    public  int LocationRegionId { get; set; }

    public  Nullable<int> ProvinceId { get; set; }

    public  Nullable<int> CityId { get; set; }

    public  string Title { get; set; }

    public  string CodeMapper { get; set; }



    public virtual ICollection<GeoLocations> GeoLocations { get; set; }

}

}
