/*
 * Holds one self insurance type as plain properties: int key, title, deletion flag and CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    public class SelfInsuranceTypes
    {
        public int SelfInsuranceTypeId { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
