/*
 * Holds four registration result fields typed as object, so each accepts any assigned value
 * without conversion.
 */
namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class RegisterResultModel
    {
        public object firstName { get; set; }
        public object lastName { get; set; }
        public object applicantId { get; set; }
        public object cellPhone { get; set; }
    }
}
