/*
 * A setting category: integer id, title, nullable deletion flag and a code mapper string.
 */
namespace Elrarel.Web.DAL
{

    public  class SettingCategories
    {
        public int SettingCategoryId { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
