/*
 * Grants one page to one security group with nullable edit and show flags.
 */
namespace Elrarel.Web.DAL
{
    public class SecurityGroupsPages
    {
        public int GroupPermissionId { get; set; }
        /// <summary>
        /// Both ids are non-nullable ints, so an unset value reads as 0 rather than null.
        /// </summary>
        public int SecurityGroupId { get; set; }
        public int ApplicationPageId { get; set; }
        public bool? IsEdit { get; set; }
        public bool? IsShow { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
