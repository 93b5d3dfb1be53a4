#region

#endregion

namespace Elrarel.Web.DAL
{
    /// <summary>
    ///     Login of users were from anywhere (or will be) records that
    /// </summary>
    public class UserIpRestricted
    {
        /// <summary>
        ///     Primary key
        /// </summary>
        public int UserIpRestrictedId { get; set; }
        /// <summary>
        ///     Userid
        /// </summary>
        public int? UserId { get; set; }
        /// <summary>
        ///     IP Address 
        /// </summary>
        public string IpAddress { get; set; }
        /// <summary>
        ///     Logical deletion
        /// </summary>
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
