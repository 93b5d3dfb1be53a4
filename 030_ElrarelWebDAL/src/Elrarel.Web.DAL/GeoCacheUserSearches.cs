/*
 * Links a user, by name and id, to a GeoLocationSearches entry through SearchId, with a province
 * id and the creation date.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class GeoCacheUserSearches
{

    public long Id { get; set; }

    public Nullable<long> SearchId { get; set; }

    public string RequestByUserName { get; set; }

    public Nullable<int> RequestByUserId { get; set; }

    public string CodeMapper { get; set; }

    public Nullable<int> ProvinceId { get; set; }

    public Nullable<System.DateTime> CreateDate { get; set; }



    /// <summary>
    /// Independent of SearchId in this class.
    /// </summary>
    public virtual GeoLocationSearches GeoLocationSearches { get; set; }

}

}
