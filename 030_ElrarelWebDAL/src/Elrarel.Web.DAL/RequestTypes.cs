/*
 * Holds one request type as plain properties: int key, title, deletion flag and CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    public class RequestTypes
    {
        public int RequestTypeId { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
