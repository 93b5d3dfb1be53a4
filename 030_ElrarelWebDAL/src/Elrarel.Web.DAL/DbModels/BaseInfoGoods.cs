/*
 * Plain id-and-title record with no logic; Title and CodeMapper may be null.
 */
namespace Elrarel.Web.DAL
{
    public class BaseInfoGoods
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string CodeMapper { get; set; }
    }
}
