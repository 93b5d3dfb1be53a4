/*
 * Plain data holder with an id, a code, a name, an address and two flags, active and company
 * licence required.
 */
namespace Elrarel.Weighbridge.Models
{
    public class CenterWeighingModel
    {
        public int CenterWeighingId { get; set; }
        public int CenterWeighingCode { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public bool IsActive { get; set; }
        public bool CompanyLicRequired { get; set; }
    }
}
