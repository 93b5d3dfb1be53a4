/*
 * Plain data holder for a report type, with an id, a title, a nullable deleted flag and mapping
 * text.
 */
namespace Elrarel.Web.DAL
{
    public class ReportTypes
    {
        public int ReportTypeId { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
