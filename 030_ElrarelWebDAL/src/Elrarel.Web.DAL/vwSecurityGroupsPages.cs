/*
 * Links a security group to an application page with show and edit flags, along with the page's
 * menu data such as URL, parent, order, version and icon and menu classes.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwSecurityGroupsPages
    {
        public Nullable<int> UserTypeId { get; set; }
        public Nullable<bool> IsMenuItem { get; set; }
        public int GroupPermissionId { get; set; }
        public int SecurityGroupId { get; set; }
        public int ApplicationPageId { get; set; }
        public Nullable<bool> IsEdit { get; set; }
        public Nullable<bool> IsShow { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// ParentId is nullable, so top-level pages can carry null here.
        /// </summary>
        public Nullable<int> ParentId { get; set; }
        public string Description { get; set; }
        public string DevDesc { get; set; }
        /// <summary>
        /// OrderNo is nullable. LINQ OrderBy on it places null entries before any number.
        /// </summary>
        public Nullable<int> OrderNo { get; set; }
        public string Version { get; set; }
        public string SpaUrl { get; set; }
        public string SpaIcon { get; set; }
        public string IconClassType { get; set; }
        public string MenuClassType { get; set; }
        public string SpaMenuClass { get; set; }
    }
}
