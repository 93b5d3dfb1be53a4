/*
 * Describes one Swagger group with names, URL, descriptions, an authentication flag, its creator
 * and a deletion flag.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwSwaggerUserGroups
    {
        public int SwaggerGroupId { get; set; }
        public Nullable<System.Guid> SwaggerGroupGUID { get; set; }
        public string GroupName { get; set; }
        public string GroupUrl { get; set; }
        public string Description { get; set; }
        public string DescriptionFa { get; set; }
        /// <summary>
        /// AuthIsNeeded is three-state, so null is distinct from false.
        /// </summary>
        public Nullable<bool> AuthIsNeeded { get; set; }
        public Nullable<int> UserId { get; set; }
        public string CreatedByUserName { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
    }
}
