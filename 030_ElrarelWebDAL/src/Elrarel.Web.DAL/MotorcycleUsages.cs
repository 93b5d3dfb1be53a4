/*
 * Holds one motorcycle usage as plain get/set properties: an int key, a title, a nullable deletion
 * flag and a CodeMapper string, with no logic.
 */
namespace Elrarel.Web.DAL
{
    public class MotorcycleUsages
    {
        public int MotorcycleUsageId { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
