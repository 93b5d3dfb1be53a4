/*
 * Records one keyword search, with an optional province, city and creation date. It holds the
 * GeoLocationSearches link rows that connect the search to locations.
 */
namespace Elrarel.Web.DAL
{
    using System;
    using System.Collections.Generic;
    
public class GeoSearches
{

    public GeoSearches()
    {

        // Starting with an empty set lets link rows be added without a null check.
        this.GeoLocationSearches = new HashSet<GeoLocationSearches>();

    }


    public  long SearchId { get; set; }

    public  Nullable<int> ProvinceId { get; set; }

    public  Nullable<int> CityId { get; set; }

    public  string CodeMapper { get; set; }

    public  string Keyword { get; set; }

    public  Nullable<System.DateTime> CreateDate { get; set; }



    public virtual ICollection<GeoLocationSearches> GeoLocationSearches { get; set; }

}

}
