/*
 * Maps a nullable bool value to a display Title. It has lowercase id as key, a deletion flag and
 * CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    public class Reports_BoolTitles
    {
        public int id { get; set; }
        public bool? BoolValue { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
