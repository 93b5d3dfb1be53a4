/*
 * Holds one row linking a location to a search, with nullable LocationId and SearchId keys next to
 * the GeoLocations and GeoSearches navigation properties. The constructor starts
 * GeoCacheUserSearches as an empty set.
 */
namespace Elrarel.Web.DAL
{
    using System;
    using System.Collections.Generic;
    
public class GeoLocationSearches
{

    public GeoLocationSearches()
    {

        this.GeoCacheUserSearches = new HashSet<GeoCacheUserSearches>();

    }


    public  long id { get; set; }

    public  Nullable<long> LocationId { get; set; }

    public  Nullable<long> SearchId { get; set; }

    public  string CodeMapper { get; set; }



    public virtual ICollection<GeoCacheUserSearches> GeoCacheUserSearches { get; set; }

    public virtual GeoLocations GeoLocations { get; set; }

    public virtual GeoSearches GeoSearches { get; set; }

}

}
