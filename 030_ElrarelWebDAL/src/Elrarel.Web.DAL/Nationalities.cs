/*
 * Holds one nationality as plain properties: int key, title, nullable ListOrder, nullable deletion
 * flag and CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    public class Nationalities
    {
        public int NationalityId { get; set; }
        public string Title { get; set; }
        public int? ListOrder { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
