/*
 * Holds one set of mobile update data: separate Android and iOS version numbers and URLs, a
 * force-update flag for Android only, and the normal and forced update messages.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class MobileVersions
{

    public  int VesrionId { get; set; }

    public  Nullable<int> AndroidVersion { get; set; }

    public  string AndroidUrl { get; set; }

    public  Nullable<bool> AndroidForceUpdate { get; set; }

    public  Nullable<int> IosVersion { get; set; }

    public  string IosUrl { get; set; }

    public  string UpdateMessage { get; set; }

    public  string ForceUpdateMessage { get; set; }

    public  Nullable<bool> IsDeleted { get; set; }

    public  string CodeMapper { get; set; }

}

}
