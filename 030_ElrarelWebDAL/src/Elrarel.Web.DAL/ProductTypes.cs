/*
 * Holds one product type. JsonFieleds is kept as plain text, and the class neither parses nor
 * validates it. IsActive and IsDeleted are independent flags.
 */
namespace Elrarel.Web.DAL
{
    public class ProductTypes
    {
        public int ProductTypeId { get; set; }
        public string Title { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsDeleted { get; set; }
        public string JsonFieleds { get; set; }
        public string Description { get; set; }
        public int? SubSystemId { get; set; }
        public string CodeMapper { get; set; }
    }
}
