/*
 * Declares two unrelated row types for user page permissions. vwUserPermissions names the page
 * PageName, while vwUserPermissionsPages uses Name and adds order, user name, description and Spa
 * display fields. They share twelve identically named members but no base type, so converting
 * between them means copying each property and mapping PageName to Name by hand.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class vwUserPermissions
    {
        public int UserPermissionId { get; set; }
        public int UserId { get; set; }
        public int ApplicationPageId { get; set; }
        /// <summary>
        /// IsEdit and IsShow are set independently, and each can be null as well as true or false.
        /// </summary>
        public Nullable<bool> IsEdit { get; set; }
        public Nullable<bool> IsShow { get; set; }
        public string PageName { get; set; }
        public string Url { get; set; }
        public Nullable<int> ParentId { get; set; }
        public string Version { get; set; }
        public Nullable<int> UserTypeId { get; set; }
        public string IconClassType { get; set; }
        public string MenuClassType { get; set; }
        public Nullable<bool> IsMenuItem { get; set; }
    }

    public class vwUserPermissionsPages
    {
        public int UserPermissionId { get; set; }
        public int UserId { get; set; }
        public int ApplicationPageId { get; set; }
        public Nullable<bool> IsEdit { get; set; }
        public Nullable<bool> IsShow { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public Nullable<int> ParentId { get; set; }
        public string Version { get; set; }
        public Nullable<int> UserTypeId { get; set; }
        public Nullable<bool> IsMenuItem { get; set; }
        public string DevDesc { get; set; }
        public Nullable<int> OrderNo { get; set; }
        public string UserName { get; set; }
        public string SpaUrl { get; set; }
        public string SpaIcon { get; set; }   
        public string IconClassType { get; set; }
        public string MenuClassType { get; set; }
        public string SpaMenuClass { get; set; }

    }
}
