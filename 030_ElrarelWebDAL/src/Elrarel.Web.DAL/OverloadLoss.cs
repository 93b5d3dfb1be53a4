/*
 * Holds one loss rate entry. It has a nullable ParentId, a title, axle weight and overload count
 * held as text, and a nullable int Price.
 */
namespace Elrarel.Web.DAL
{
    public class OverloadLoss
    {
        public int OverloadLossId { get; set; }
        public int? ParentId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// These are strings, so they sort and compare as text: "900" orders after "1000".
        /// </summary>
        public string AxleWeight { get; set; }
        public string OverloadCount { get; set; }
        public int? Price { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
