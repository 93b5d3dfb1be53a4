/*
 * Holds one security group: description, TechnicalName, deletion flag and CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    public class SecurityGroups
    {
        public int SecurityGroupId { get; set; }
        public string Description { get; set; }
        public string TechnicalName { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
