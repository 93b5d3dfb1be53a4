/*
 * Holds one operation category as plain properties: int Id, title and CodeMapper. Unlike most
 * sibling classes, it has no deletion flag.
 */
namespace Elrarel.Web.DAL
{
    public class OperationCategories
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string CodeMapper { get; set; }
    }
}
