/*
 * Holds one passway as plain properties: int key, title, nullable OrderNo, deletion flag and
 * CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    public class OverloadPassways
    {
        public int PasswayId { get; set; }
        public string Title { get; set; }
        public int? OrderNo { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
