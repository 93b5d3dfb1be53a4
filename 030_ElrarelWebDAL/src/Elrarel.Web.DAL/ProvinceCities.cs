/*
 * Holds one city. Its ProvinceId is a nullable int matching the type of Province.ProvinceId apart
 * from nullability, and links to it by value only.
 */
namespace Elrarel.Web.DAL
{
    public class ProvinceCities
    {
        public int CityId { get; set; }
        public string CodeMapper { get; set; }
        public int? ProvinceId { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
    }
}
