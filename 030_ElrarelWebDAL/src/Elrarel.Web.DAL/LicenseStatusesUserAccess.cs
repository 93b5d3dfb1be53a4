/*
 * Gives one user show and edit flags for a license status, keyed by LsId. It also stores the
 * requesting user, the creation date and registration parts.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class LicenseStatusesUserAccess
{

    public  int LicenseStatusesUserAccessId { get; set; }

    public  string UserName { get; set; }

    public  Nullable<int> UserId { get; set; }

    public  string FullName { get; set; }

    public  Nullable<int> LsId { get; set; }

    public  string RequestByUser { get; set; }

    /// <summary>
    /// IsShow and IsEdit are nullable, so the reader must decide whether null means allow or deny.
    /// </summary>
    public  Nullable<bool> IsShow { get; set; }

    public  Nullable<bool> IsEdit { get; set; }

    public  Nullable<System.DateTime> CreateDate { get; set; }

    public  Nullable<int> RegYear { get; set; }

    public  Nullable<int> RegMonth { get; set; }

    public  Nullable<int> RegDay { get; set; }

    public  Nullable<bool> IsDeleted { get; set; }

    public  string CodeMapper { get; set; }

}

}
