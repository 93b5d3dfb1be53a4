/*
 * Describes a named group with a URL, two description texts, an authentication flag, a deletion
 * flag and a mapper code.
 */
using System;

namespace Elrarel.Web.DAL
{

    public  class SwaggerGroups
    {
        public int SwaggerGroupId { get; set; }
        public Nullable<System.Guid> SwaggerGroupGUID { get; set; }
        public string GroupName { get; set; }
        public string GroupUrl { get; set; }
        public string Description { get; set; }
        public string DescriptionFa { get; set; }
        /// <summary>
        /// Nullable, so a group can leave this flag unset, which is distinct from false.
        /// </summary>
        public Nullable<bool> AuthIsNeeded { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
