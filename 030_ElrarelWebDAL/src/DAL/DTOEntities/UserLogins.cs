#region

using System;

#endregion

namespace Elrarel.Web.DAL
{
    /// <summary>
    ///     Records all users were from anywhere to come (or will be) records that
    /// </summary>
    public class UserLogins
    {
        /// <summary>
        ///     Primary key
        /// </summary>
        public int UserLoginId { get; set; }
        /// <summary>
        ///     Username that comes in the record
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        ///     Date where the user appeared in the record
        /// </summary>
        public DateTime LoginDate { get; set; }
        /// <summary>
        ///     Logical deletion
        /// </summary>
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
