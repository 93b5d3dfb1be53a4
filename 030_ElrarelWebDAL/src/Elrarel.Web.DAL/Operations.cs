/*
 * Holds one operation with two title strings, plus its category stored twice: as a nullable id and
 * as a copied text that nothing here keeps in step.
 */
namespace Elrarel.Web.DAL
{
    public class Operations
    {
        public int Id { get; set; }
        public string FaTitle { get; set; }
        public string EnTitle { get; set; }
        public int? OperationCategoryId { get; set; }
        public string OperationCategory { get; set; }
        public string CodeMapper { get; set; }
    }
}
