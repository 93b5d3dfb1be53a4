/*
 * Carries one applicant id, as a string, in a lowercase property.
 */
using System.Web;

namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class ResendRegistrationSMSModel
    {
        public string applicantId { get; set; }
    }
}
