/*
 * Records one IP address entry for a user, along with the creator, the creation date, a deletion
 * flag and a mapper code.
 */
using System;

namespace Elrarel.Web.DAL
{

    public  class SwaggerUserIPsAccess
    {
        public int SwaggerUserIPsAccessId { get; set; }
        public Nullable<int> UserId { get; set; }
        /// <summary>
        /// Stored as free text; nothing in this class checks the address format.
        /// </summary>
        public string IpAddress { get; set; }
        public string CreatedByUserName { get; set; }
        public Nullable<int> CreatedByUserId { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
