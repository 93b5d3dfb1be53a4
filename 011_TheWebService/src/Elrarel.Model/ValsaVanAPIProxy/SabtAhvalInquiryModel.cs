/*
 * Carries a national code as a long and a birth date as an int.
 */
namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class SabtAhvalInquiryModel
    {
        public int birthDate { get; set; }
        public long nationalCode { get; set; }
    }
}
