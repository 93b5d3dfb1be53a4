#region

#endregion

namespace Elrarel.Web.DAL
{
    public class UserPermissionPages
    {
        public int UserPermissionId { get; set; }
        /// <summary>
        ///     Userid
        /// </summary>
        public int UserId { get; set; }
        /// <summary>
        ///     Applicationpageid
        /// </summary>
        public int ApplicationPageId { get; set; }
        /// <summary>
        ///     دسترسی: ویرایش
        /// </summary>
        public bool? IsEdit { get; set; }
        /// <summary>
        ///     دسترسی: نمایش
        /// </summary>
        public bool? IsShow { get; set; }
        /// <summary>
        ///     Username
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        ///     Logical deletion
        /// </summary>
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
