/*
 * Saves a user's titled bookmark of a location, with the user name and id, a province id and the
 * creation date.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class GeoBookMarks
{

    public long BookMarkId { get; set; }

    public Nullable<long> LocationId { get; set; }

    public string RequestByUserName { get; set; }

    public Nullable<int> RequestByUserId { get; set; }

    public string Title { get; set; }

    public string CodeMapper { get; set; }

    public Nullable<int> ProvinceId { get; set; }

    public Nullable<System.DateTime> CreateDate { get; set; }



    /// <summary>
    /// This class does not keep this reference in step with LocationId.
    /// </summary>
    public virtual GeoLocations GeoLocations { get; set; }

}

}
