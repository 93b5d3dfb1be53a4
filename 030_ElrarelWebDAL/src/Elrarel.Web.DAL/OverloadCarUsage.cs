/*
 * Holds one usage entry. ParentId is a nullable int holding an id value, not an object reference.
 * The entry also carries an OrderNo, a name, a deletion flag and CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    public class OverloadCarUsage
    {
        public int UsageId { get; set; }
        public int? ParentId { get; set; }
        public string UsageName { get; set; }
        public int? OrderNo { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
