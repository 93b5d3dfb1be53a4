/*
 * Entity for one geographic location. It keeps optional int or long ids for province, city,
 * neighbourhood, region, type and category next to matching text fields, and holds coordinates
 * both as decimal X/Y values and as a DbGeography value. Navigation properties tie each location
 * to its bookmarks, searches, provider and lookup rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Spatial;

namespace Elrarel.Web.DAL
{
    using System;
    using System.Collections.Generic;
    
public class GeoLocations
{

    /// <summary>
    /// Both collections start as empty HashSets, so a new instance can take bookmarks or searches
    /// without a null check; the single references stay null until assigned.
    /// </summary>
    public GeoLocations()
    {

        this.GeoBookMarks = new HashSet<GeoBookMarks>();

        this.GeoLocationSearches = new HashSet<GeoLocationSearches>();

    }


    /// <summary>
    /// The key is a long, while the neighbourhood and region ids are ints.
    /// </summary>
    public  long LocationId { get; set; }

    public  Nullable<int> ProvinceId { get; set; }

    public  Nullable<int> CityId { get; set; }

    public  string CodeMapper { get; set; }

    public  string LocationTitle { get; set; }

    public  string LocationAddress { get; set; }

    public  string LocationNeighbourhood { get; set; }

    /// <summary>
    /// Each id here is nullable, so a location may lack a neighbourhood, region, type or category.
    /// The id and the string beside it are set separately, and nothing keeps them in agreement.
    /// </summary>
    public  Nullable<int> LocationNeighbourhoodId { get; set; }

    public  string LocationRegion { get; set; }

    public  Nullable<int> LocationRegionId { get; set; }

    public  string LocationType { get; set; }

    public  Nullable<int> LocationTypeId { get; set; }

    public  string LocationCategory { get; set; }

    public  Nullable<long> LocationCategoryId { get; set; }

    public  string LocationRouteName { get; set; }

    public  string LocationRouteType { get; set; }

    public  Nullable<int> LocationMunicipalityZone { get; set; }

    public  Nullable<bool> LocationInTrafficZone { get; set; }

    public  Nullable<bool> LocationInOddEvenZone { get; set; }

    public  string Province { get; set; }

    public  string Country { get; set; }

    public  string District { get; set; }

    public  string Village { get; set; }

    /// <summary>
    /// Location_X and Location_Y are stored apart from GeoLocation, and setting one does not change
    /// the other.
    /// </summary>
    public  Nullable<decimal> Location_X { get; set; }

    public  Nullable<decimal> Location_Y { get; set; }

    public  DbGeography GeoLocation { get; set; }

    public  Nullable<int> GeoProviderId { get; set; }

    public  string GeoJsonResult { get; set; }

    public  Nullable<int> SerivceId { get; set; }

    public  Nullable<bool> IsUpdataed { get; set; }

    public  Nullable<System.DateTime> LastUpdate { get; set; }



    /// <summary>
    /// Virtual navigation properties let Entity Framework substitute lazy-loading proxies.
    /// </summary>
    public virtual ICollection<GeoBookMarks> GeoBookMarks { get; set; }

    public virtual GeoLocationCategories GeoLocationCategories { get; set; }

    public virtual GeoLocationTypes GeoLocationTypes { get; set; }

    public virtual GeoNeighbourhoods GeoNeighbourhoods { get; set; }

    public virtual GeoProviders GeoProviders { get; set; }

    public virtual GeoRegions GeoRegions { get; set; }

    public virtual ICollection<GeoLocationSearches> GeoLocationSearches { get; set; }

}

}
